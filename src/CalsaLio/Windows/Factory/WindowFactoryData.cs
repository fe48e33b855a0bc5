/*
 * Holds a newly created window and the model that displays it. Show hands the window to the model,
 * with an optional delay, and is ignored when creation failed.
 */
using UnityEngine;

namespace CalsaLio.Windows.Factory
{
    public class WindowFactoryData<T> where T : Window
    {
        private readonly Window window;
        private readonly IWindowModel windowModel;

        public WindowFactoryData(Window window, IWindowModel windowModel)
        {
            this.window = window;
            this.windowModel = windowModel;
        }
        
        public T Instance => (T)window;

        public void Show(float delay = 0f)
        {
            if (window != null)
            {
                windowModel.Show(window, delay);
            }
        }
    }
}
