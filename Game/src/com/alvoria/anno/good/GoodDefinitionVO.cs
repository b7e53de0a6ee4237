/*
 * Empty goods definition class; its fields and IExternalizable members come from
 * BaseGoodDefinitionVO.
 */
namespace com.alvoria.anno.good
{
    using System.Runtime.CompilerServices;
    using FluorineFx.AMF3;

    public class GoodDefinitionVO : BaseGoodDefinitionVO, IExternalizable
    {
    }
}
