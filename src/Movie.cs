namespace main_data
{
    // The analysis result on show: storey drifts, shears and floor displacements a step.
    public static class Movie
    {
        public static int EleInc_r, floor_number_r, imax, yield_step, ultimate_step;
        public static bool Measure;
        public static double[,] x0, y0, Qx, Qy, x0A, y0A;
        public static double[] x0_max, y0_max, Qx_max, Qy_max, w_floor_r;

        public static void load(string path)
        {
        }
    }
}
