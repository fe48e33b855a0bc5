/*
 * Carries the fullFade choice from AsyncLoaderModel into the created window, mapping true to
 * WindowFadeMode.Full and false to WindowFadeMode.Fade.
 */
using CalsaLio.Windows;
using CalsaLio.Windows.Factory;

namespace CalsaLio.AsyncLoader
{
    public class AsyncLoaderWindowConstructor : IWindowConstructor<AsyncLoaderWindow>
    {
        private readonly bool fullFade;

        public AsyncLoaderWindowConstructor(bool fullFade)
        {
            this.fullFade = fullFade;
        }
        
        public void Construct(AsyncLoaderWindow window)
        {
            window.fadeMode = fullFade ? WindowFadeMode.Full : WindowFadeMode.Fade;
        }
    }
}
