namespace wallstat1
{
    public class wave
    {
        public static double dt;
        public static int nin;

        public static string calc_SI(double scale, int n)
        {
            return "";
        }
    }
}
