/*
 * Declares show and hide requests for a loader; a call to TryShow() with no argument binds to the
 * bool overload and passes false.
 */
namespace CalsaLio.AsyncLoader
{
    public interface IAsyncLoaderModel
    {
        void TryShow(bool fullFade, float customHideDuration);
        void TryShow(bool fullFade = false);
        void TryShow(float customHideDuration); 
        void TryHide();
    }
}
