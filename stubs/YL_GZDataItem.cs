// Stand-in for the maker's YL_GZDataItem library: the busbar metal types that the busbar dialog
// stores in F_Type.
namespace YL_GZDataItem.Wire.SABus
{
    public enum MaterialType
    {
        Copper = 0,
        Alu = 1
    }
}
