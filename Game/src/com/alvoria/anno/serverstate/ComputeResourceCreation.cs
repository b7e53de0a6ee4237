/*
 * Keeps the GeneralInterface passed at construction. Init, Clear and Compute are virtual with
 * empty bodies here, so calling them does nothing unless a subclass overrides them.
 */
using System;

namespace com.alvoria.anno.serverstate
{
    using GeneralInterface = com.alvoria.anno.map.GeneralInterface;

    public class ComputeResourceCreation : flash.Object
    {
        private GeneralInterface mGeneralInterface;

        public ComputeResourceCreation(GeneralInterface _generalInterface)
        {
            mGeneralInterface = _generalInterface;
        }

        public virtual void Init()
        {
        }

        public virtual void Clear()
        {
        }

        public virtual void Compute()
        {
        }
    }
}
