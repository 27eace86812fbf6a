// Stand-in for the ComponentOne library: which parts of an element size themselves to their content.
namespace C1.Framework
{
    public enum AutoSizeElement
    {
        Both
    }
}
