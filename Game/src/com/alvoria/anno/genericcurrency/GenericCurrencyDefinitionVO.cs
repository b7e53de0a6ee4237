/*
 * Empty currency definition value class; its fields come from BaseGenericCurrencyDefinitionVO.
 */
namespace com.alvoria.anno.genericcurrency
{
    using System.Runtime.CompilerServices;

    public class GenericCurrencyDefinitionVO : BaseGenericCurrencyDefinitionVO
    {
    }
}
