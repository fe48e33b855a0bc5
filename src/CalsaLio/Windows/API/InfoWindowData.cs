using CalsaLio.API;

namespace CalsaLio.Windows.API
{
    /// <summary>
    /// What an InfoWindow shows: title, text and one button per entry.
    /// </summary>
    public class InfoWindowData
    {
        public InfoWindowData(string title, string description, ButtonData[] buttonsData)
        {
            Title = title;
            Description = description;
            ButtonsData = buttonsData;
        }

        public string Title { get; private set; }
        public string Description { get; private set; }
        public ButtonData[] ButtonsData { get; private set; }
    }
}
