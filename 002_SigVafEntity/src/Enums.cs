/*
 * Groups the application's enumerations, most of whose members carry display text in a
 * DescriptionAttribute, with one reflection helper that turns a member into that text.
 * GetEnumDescription finds the member's field by name and returns the first Description on it.
 * Without one it falls back to the member name, so Estados, which has no attributes, yields its
 * plain names.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace SigVaf.Entity
{
    public static class Enums
    {
        /// <summary>
        /// Callers must pass a defined member. For an undefined number such as (Status)7, ToString
        /// gives "7", GetField finds no field and the attribute lookup then fails on null.
        /// </summary>
        public static string GetEnumDescription(Enum value)
        {
            FieldInfo fi = value.GetType().GetField(value.ToString());

            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

            // Example: Retificado.N returns "Não", while Estados.SP returns "SP" through the
            // fallback.
            if (attributes != null && attributes.Length > 0)
                return attributes[0].Description;
            else
                return value.ToString();
        }

        public enum Estados
        {
            /// <summary>
            /// Numbering starts at 1 and runs in declaration order, so AL is 2, SP is 25 and TO is
            /// 27.
            /// </summary>
            AC = 1,
            AL,
            AP,
            AM,
            BA,
            CE,
            DF,
            ES,
            GO,
            MA,
            MT,
            MS,
            MG,
            PA,
            PB,
            PR,
            PE,
            PI,
            RJ,
            RN,
            RS,
            RO,
            RR,
            SC,
            SP,
            SE,
            TO
        }

        public enum Layout
        {
            /// <summary>
            /// Layout sets no starting value, so GIAICMS is 0, SPED is 1 and DECLAN is 2, unlike
            /// the other enums here, which start at 1.
            /// </summary>
            [Description("GIA - ICMS")]
            GIAICMS,

            [Description("SPED")]
            SPED,

            [Description("DECLAN")]
            DECLAN
        }

        public enum MesReferencia
        {
            [Description("Janeiro")]
            Janeiro = 1,
            [Description("Fevereiro")]
            Fevereiro,
            [Description("Março")]
            Marco,
            [Description("Abril")]
            Abril,
            [Description("Maio")]
            Maio,
            [Description("Junho")]
            Junho,
            [Description("Julho")]
            Julho,
            [Description("Agosto")]
            Agosto,
            [Description("Setembro")]
            Setembro,
            [Description("Outubro")]
            Outubro,
            [Description("Novembro")]
            Novembro,
            [Description("Dezembro")]
            Dezembro
        }

        public enum Perfil
        {
            [Description("Administrador")]
            Administrador = 1,

            [Description("Gestor")]
            Gestor,

            [Description("Fiscal")]
            Fiscal,

            [Description("Contribuinte")]
            Contribuinte,

            /// <summary>
            /// All is 5, after the four profile values.
            /// </summary>
            [Description("All")]
            All
        }

        public enum Retificado
        {
            /// <summary>
            /// The member names are the single letters S and N; the descriptions carry the full
            /// words.
            /// </summary>
            [Description("Sim")]
            S = 1,

            [Description("Não")]
            N
        }

        public enum Status
        {
            [Description("Ativo")]
            Ativo = 1,

            [Description("Inativo")]
            Inativo
        }

        public enum StatusAtividade
        {
            [Description("Encaminhada")]
            Encaminhada = 1,

            [Description("Em Andamento")]
            EmAndamento,

            [Description("Encerrada")]
            Encerrada
        }

        public enum StatusDeclaracao
        {
            [Description("Em Aberto")]
            EmAberto = 1,

            [Description("Em Análise")]
            EmAnalise,

            [Description("Finalizada")]
            Finalizada
        }

        public enum StatusNotificacao
        {
            [Description("Lido")]
            Lido = 1,

            [Description("Não Lido")]
            NaoLido
        }
    }
}
