/*
 * Sealed, empty currency value class; its fields come from BaseGenericCurrencyVO.
 */
namespace com.alvoria.anno.genericcurrency
{
    using System.Runtime.CompilerServices;

    public sealed class GenericCurrencyVO : BaseGenericCurrencyVO
    {
    }
}
