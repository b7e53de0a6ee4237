/*
 * A view that is handed the new fertilities list when it changes.
 */
using System;
using System.Collections.Generic;

namespace AOT.Views
{
    public interface IFertilitiesView
    {
        void onFertilitiesChanged(List<Object> fertilities);
    }
}
