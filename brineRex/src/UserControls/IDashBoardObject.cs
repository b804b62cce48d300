/*
 * Declares one parameterless, void-returning method that implementing types must provide.
 */
namespace brineRex.UserControls
{
    /// <summary>
    /// With no access modifier, the interface is internal to its assembly.
    /// </summary>
    interface IDashBoardObject
    {
        void copyToClipboard();

    }
}
