/*
 * Empty subclass of BaseProductionDefinitionVO, marked FluorineFx AMF3 IExternalizable.
 */
namespace com.alvoria.anno.production
{
    using FluorineFx.AMF3;

    public class ProductionDefinitionVO : BaseProductionDefinitionVO, IExternalizable
    {
        public ProductionDefinitionVO()
        {
        }
    }
}
