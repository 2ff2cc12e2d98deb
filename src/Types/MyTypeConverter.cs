using System.ComponentModel;

namespace Brimeto.Types
{
    /// <summary>
    /// Base of the converters of this assembly; adds nothing to TypeConverter.
    /// </summary>
    internal class MyTypeConverter : TypeConverter
    {
    }
}
