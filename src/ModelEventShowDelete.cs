/*
 * Carries a per-axis list of show or delete flags.
 */
using System.Collections.Generic;

namespace CoefficientsCalculation
{
    public   class ModelEventShowDelete
    {
        public List<bool> showDeleteAxis1;
        
        /// <summary>
        /// The list is kept by reference, not copied.
        /// </summary>
        public ModelEventShowDelete(List<bool> showDeleteAxis2){
            showDeleteAxis1 = showDeleteAxis2;

        }
    }
}
