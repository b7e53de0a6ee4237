/*
 * Production record that serializes its definition together with the base fields, and judges
 * whether production is running. The two check methods share one order of tests: a full output
 * store, then a stopped or waiting state, then missing input for the definition's input type.
 * isProductionRunning returns a bool, while isProductionRunningDetailed returns a code naming
 * which test failed. Both methods dereference productionDefinitionVO, so it must be set first,
 * either by readExternal or directly.
 */
using FluorineFx.AMF3;
using com.alvoria.anno.gameobjects;

namespace com.alvoria.anno.production
{
    public class ProductionVO : BaseProductionVO, IExternalizable
    {
        /// <summary>
        /// Set by readExternal, from the stream or by looking up the id.
        /// </summary>
        public ProductionDefinitionVO productionDefinitionVO;

        public ProductionVO()
        {
        }

        /// <summary>
        /// The order readExternal reads: the base fields, the definition's id, then the definition.
        /// </summary>
        override public void writeExternal(IDataOutput @out)
        {
            base.writeExternal(@out);
            // -1 marks an absent definition. The definition itself is still written after the id.
            @out.writeInt(productionDefinitionVO == null ? -1 : productionDefinitionVO.id);
            writeDynamicObject(productionDefinitionVO, @out);
        }

        /// <summary>
        /// Reads in the same order writeExternal writes. If the embedded object is null or is not a
        /// ProductionDefinitionVO, the definition is looked up by the id that was read first.
        /// </summary>
        override public void readExternal(IDataInput input)
        {
            int gdefEntityId = 0;

            base.readExternal(input);

            gdefEntityId = input.readInt();

            productionDefinitionVO = readDynamicObject(input) as ProductionDefinitionVO;
            if (productionDefinitionVO == null)
            {
                productionDefinitionVO = GameSettingsVO.getProductionDefinitionVO(gdefEntityId);
            }
        }

        public virtual bool isProductionRunning()
        {
            // The output check comes first, so a full store reports not running even when the
            // state is stopped.
            if (outputStorage >= productionDefinitionVO.outputStorageCapacity)
            {
                return false;
            }

            if (state == ProductionState.STOPPED_ACTIVE
                || state == ProductionState.STOPPED_WAITING
                || state == ProductionState.WAITING)
            {
                return false;
            }

            // An inputType that matches no case falls through and counts as running.
            switch (productionDefinitionVO.inputType)
            {
                // NONE and DEPOSIT need no input, so they pass straight through.
                case ProductionDefinitionVO.INPUTTYP_NONE:
                    break;

                case ProductionDefinitionVO.INPUTTYP_FIELD:
                    if (this.fieldCount == 0)
                    {
                        return false;
                    }
                    break;

                case ProductionDefinitionVO.INPUTTYP_EXTERNAL:
                    if (this.externalResourceEfficiency <= 0)
                    {
                        return false;
                    }
                    break;

                case ProductionDefinitionVO.INPUTTYP_DEPOSIT:
                    break;

                case ProductionDefinitionVO.INPUTTYP_GOOD:
                    if (this.inputStorageList == null || this.inputStorageList.Length == 0)
                    {
                        return false;
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// Codes: -2 means the output store is full, -1 means stopped or waiting, -3 means required
        /// input is missing, and 1 means running. Example: outputStorage 10 with capacity 10 gives
        /// -2 whatever the state.
        /// </summary>
        public virtual int isProductionRunningDetailed()
        {
            if (outputStorage >= productionDefinitionVO.outputStorageCapacity)
            {
                return -2;
            }

            if (state == ProductionState.STOPPED_ACTIVE
                || state == ProductionState.STOPPED_WAITING
                || state == ProductionState.WAITING)
            {
                return -1;
            }

            switch (productionDefinitionVO.inputType)
            {
                case ProductionDefinitionVO.INPUTTYP_NONE:
                    break;

                case ProductionDefinitionVO.INPUTTYP_FIELD:
                    if (this.fieldCount == 0)
                    {
                        return -3;
                    }
                    break;

                case ProductionDefinitionVO.INPUTTYP_EXTERNAL:
                    if (this.externalResourceEfficiency <= 0)
                    {
                        return -3;
                    }
                    break;

                case ProductionDefinitionVO.INPUTTYP_DEPOSIT:
                    break;

                case ProductionDefinitionVO.INPUTTYP_GOOD:
                    if (this.inputStorageList == null || this.inputStorageList.Length == 0)
                    {
                        return -3;
                    }
                    break;
            }

            return 1;
        }
    }
}
