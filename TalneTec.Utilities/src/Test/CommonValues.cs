/*
 * Shared fixed test arrays, built once in the static constructor. Each string spells its own
 * position, so strArray2D[2,3] holds "2,3".
 */
namespace TalneTec.Utilities.Test {
	public static class CommonValues {
		public static string[,] strArray2D;

		public static string[,,] strArray3D;

		static CommonValues() {
			strArray2D = new string[,] {
				{ "0,0", "0,1", "0,2", "0,3" },
				{ "1,0", "1,1", "1,2", "1,3" },
				{ "2,0", "2,1", "2,2", "2,3" },
				{ "3,0", "3,1", "3,2", "3,3" },
				{ "4,0", "4,1", "4,2", "4,3" },
			};
			strArray3D = new string[,,] {
				{ { "0,0,0", "0,0,1" }, { "0,1,0", "0,1,1" } },
				{ { "1,0,0", "1,0,1" }, { "1,1,0", "1,1,1" } },
			};
		}
	}
}
