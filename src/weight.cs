/*
 * Holds one static flag, detail, that no code here reads.
 */
namespace wallstat1
{
    public class weight
    {
        public static bool detail;
    }
}
