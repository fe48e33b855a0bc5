namespace CalsaLio.Development.Implementation.DevButtons
{
    public interface IDevButtons
    {
        bool IsActive { get; }
        
        void Show();
    }
}
