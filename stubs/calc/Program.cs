// Stand-in for the analysis solver calc.exe that the calc form starts.
namespace calc_stub
{
    class Program
    {
        static int Main(string[] args)
        {
            return 0;
        }
    }
}
