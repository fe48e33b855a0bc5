/*
 * Returns a title chosen by the close flag.
 */
namespace H.Games.Rollercoaster.Output.Common
{
    public interface ITitleProvider
    {
        string GetTitle(bool close);
    }
}
