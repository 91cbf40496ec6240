/*
 * Holds display switches and scale settings as static fields shared across the program; the
 * boolean ones also appear as toggles in the main window's 表示 menu.
 */
namespace wallstat1
{
    // Display settings read by model_view.
    public class on_off1
    {
        /// <summary>
        /// The main window's 表示 menu lists each public static bool as an item named after the
        /// field, so renaming a field renames its item.
        /// </summary>
        public static bool Angle, Broken, EleNo, Initialpos, JointDisp, JointDispV, JointForce, JointForceV, JumpUp;
        public static bool Line = true, LineFrame, Panel = true, Plastic, Relative, Roof, Shear, ShearV, ShowDisp, ShowForce, ShowForceV;
        public static bool Skelton, Smooth, SprAxial, SprAxialV, SprMoment, SprMoment2, SprMoment3, SprMomentV, SprMomentV2, SprMomentV3;
        public static bool SprNo, SprShear, SprShear2, SprShear3, SprShearV, SprShearV2, SprShearV3, Surface = true, Truss, material_trans;
        /// <summary>
        /// The main window skips non-boolean fields like these when it builds that menu.
        /// </summary>
        public static double d1 = 1.0 / 120.0, d2 = 1.0 / 30.0;
        public static double multi = 1, multi2 = 1, multi4 = 1, multi5 = 1, multi6 = 1, multi_JD = 1, multi_JN = 1, multi_JQ = 1, trans = 1;
        public static float light_x = 30, light_y = -60, light_z = 100;
        public static int mesh_x = 30, mesh_y = 30;
        public static string ShowDirec = "X";
    }
}
