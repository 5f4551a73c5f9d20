// Stand-in for the voxel asset's types that the game's PicaVoxel/Enums.cs names (Volume, Voxel).
namespace PicaVoxel
{
    public class Volume : UnityEngine.MonoBehaviour
    {
    }

    public struct Voxel
    {
    }
}
