namespace CalsaLio.Development.Implementation.DevButtons
{
    public class DevButtonsPool : MonoPool<DevButton>
    {
    }
}
