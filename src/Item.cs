using OpenTK;

namespace wallstat1
{
    // A roof point: the roof number, the node's coordinates and whether it stands.
    public class Item
    {
        public int Inc { get; set; }
        public Vector3d Point { get; set; }
        public bool exist { get; set; }
    }
}
