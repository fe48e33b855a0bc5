/*
 * Declares the adding and removing of an options container, passed as an untyped object.
 */
namespace CalsaLio.Development.API.Models
{
    public interface IDevCustomOptionsModel
    {
        void AddOptionsContainer(object container);
        void RemoveOptionsContainer(object container);
    }
}
