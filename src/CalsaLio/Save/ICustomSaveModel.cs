/*
 * Generic get and set of custom objects by type; the new() constraint requires GetCustom's type to
 * have a parameterless constructor.
 */
namespace CalsaLio.Save
{
    public interface ICustomSaveModel
    {
        T GetCustom<T>() where T : new();
        void SetCustom<T>(T obj);
    }
}
