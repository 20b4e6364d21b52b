/*
 * Describes one layout record as an Indicador string plus a list of Coluna and Valor string pairs
 * held in LayoutFieldsModel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SigVaf.Entity.Model
{
    public class LayoutFieldsModel
    {
        public String Coluna { get; set; }
        public String Valor { get; set; }
    }

    public class LayoutModel
    {
        public String Indicador { get; set; }

        public  List<LayoutFieldsModel> Campos { get; set; }
    }
}
