/*
 * Declares RadioGroupMapper with no members and no ControlMapper base class.
 */
namespace AppGenerator.XmlMappers
{
    public class RadioGroupMapper
    {
        #region Public Methods
        #endregion
    }
}
