/*
 * Adds per-UF string amounts under a DetalhesCFOPs record and repeats NroGIA and CFOP as text
 * beside that object reference. The paired columns with _1 and _2 suffixes are separate values,
 * and the ZFMALC list holds further children.
 */
using System.Collections.Generic;

namespace SigVaf.Entity.Model.GiaMDB
{
    public class DetalhesInterUFs
    {
        public string NroGIA { get; set; }
        public string CFOP { get; set; }
        public string UF { get; set; }
        public string ValorContabil_1 { get; set; }
        public string BaseCalculo_1 { get; set; }
        public string ValorContabil_2 { get; set; }
        public string BaseCalculo_2 { get; set; }
        public string Imposto { get; set; }
        public string Outras { get; set; }
        public string ICMSCobradoST { get; set; }
        public string PetroleoEnergia { get; set; }
        public string OutrosProdutos { get; set; }
        public DetalhesCFOPs DetalhesCFOPs { get; set; }
        public List<ZFMALC> ZFMALC { get; set; }
    }

}
