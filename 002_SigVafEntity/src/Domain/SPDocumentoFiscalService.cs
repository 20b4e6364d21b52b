using System;
using System.Collections.Generic;
using System.Linq;
using SigVaf.Entity.DAO;
using System.Data.Entity;

namespace SigVaf.Entity.Domain
{
    /// <summary>
    /// Each method opens and disposes its own context, so returned entities are detached and lazy
    /// navigation properties fail after return; callers get only what the Include chain loads.
    /// </summary>
    public class SPDocumentoFiscalService
    {
        /// <summary>
        /// Recupera um único DocumentoFiscal a partir do ID informado
        /// </summary>
        public static SPDocumentoFiscal GetSingleById(int id)
        {
            using (SigVafEntities contexto = new SigVafEntities())
            {
                // First throws InvalidOperationException when no row matches, unlike GetById,
                // which returns null. No related entities are loaded.
                return contexto.SPDocumentoFiscal.First(_ => _.idDocumentoFiscal == id);
            }
        }

        /// <summary>
        /// Recupera um DocumentoFiscal a partir do ID informado
        /// </summary>
        public static SPDocumentoFiscal GetById(int id)
        {
            using (SigVafEntities contexto = new SigVafEntities())
            {
                // Each nested Include loads one more path of the same graph in a single query, so
                // removing one leaves that navigation empty or unusable once the context is
                // disposed.
                return contexto.SPDocumentoFiscal
                    .Include(_ => _.Contribuinte)
                    .Include(_ => _.Contribuinte.Endereco)
                    .Include(_ => _.Contribuinte.SPDocumentoFiscal)
                    .Include(_ => _.Contribuinte.CNAEContribuinte)
                    .Include(_ => _.SPDetalhesCFOP)
                    .Include(_ => _.SPDetalhesCFOP.Select(c => c.CFOP))
                    .Include(_ => _.SPDetalhesCFOP.Select(c => c.CFOP.Formulas))
                    .Include(_ => _.SPDetalhesCFOP.Select(c => c.CFOP.RelacionamentoCFOP))
                    .Include(_ => _.SPDetalhesCFOP.Select(c => c.CFOP.Regras))
                    .Include(_ => _.SPDetalhesCFOP.Select(c => c.CFOP.Regras.Select(x => x.CNAE)))
                    .Include(_ => _.SPDetalhesPagamentos)
                    .Include(_ => _.SPDipamb)
                    .Include(_ => _.SPRegistroMestre)
                    .Include(_ => _.SPOcorrencias)
                    .Include(_ => _.SPRegistroExportacao)
                    .FirstOrDefault(_ => _.idDocumentoFiscal == id);
            }
        }

        /// <summary>
        /// Recupera uma lista de Notas fiscais a partir de um ID de Contribuinte.
        /// </summary>
        /// <param name="idContribuinte"></param>
        public static List<SPDocumentoFiscal> GetAllByContribuinteId_ModalDeclaracoes(int idContribuinte)
        {
            using (SigVafEntities contexto = new SigVafEntities())
            {
                // Only Contribuinte is loaded, so the CFOP details are unusable on these results.
                return contexto.SPDocumentoFiscal
                    .Include(_ => _.Contribuinte)
                    .Where(_ => _.idContribuinte == idContribuinte).ToList();
            }
        }

        /// <summary>
        /// Recupera uma lista de Notas fiscais a partir de um ID de Contribuinte.
        /// </summary>
        /// <param name="idContribuinte"></param>
        public static List<SPDocumentoFiscal> GetAllByContribuinteId_TelaProcesso(int idContribuinte)
        {
            using (SigVafEntities contexto = new SigVafEntities())
            {
                return contexto.SPDocumentoFiscal
                    .Include(_ => _.Contribuinte)
                    .Include(_ => _.SPDetalhesCFOP)
                    .Include(_ => _.SPDetalhesCFOP.Select(c => c.CFOP))
                    .Include(_ => _.SPDetalhesCFOP.Select(c => c.CFOP.Formulas))
                    .Include(_ => _.SPDetalhesCFOP.Select(c => c.CFOP.RelacionamentoCFOP))
                    .Include(_ => _.SPDetalhesCFOP.Select(c => c.CFOP.Regras))
                    .Include(_ => _.SPDetalhesCFOP.Select(c => c.CFOP.Regras.Select(x => x.CNAE)))
                    .Where(_ => _.idContribuinte == idContribuinte).ToList();
            }
        }

        /// <summary>
        /// Recupera uma lista de todas as Notas fiscais.
        /// </summary>
        public static List<SPDocumentoFiscal> GetAll_TelaDeclaracao()
        {
            using (SigVafEntities contexto = new SigVafEntities())
            {
                // This loads every document with no filter, and the nested
                // Contribuinte.SPDocumentoFiscal path repeats each taxpayer's documents, so the
                // result grows with the whole table.
                return contexto.SPDocumentoFiscal
                    .Include(_ => _.Contribuinte)
                    .Include(_ => _.Contribuinte.Status)
                    .Include(_ => _.Contribuinte.CNAEContribuinte)
                    .Include(_ => _.Contribuinte.SPDocumentoFiscal).ToList();
            }
        }

        /// <summary>
        /// Recupera uma lista de referências do documento fiscal, de acordo com o ID do Contribuinte.
        /// </summary>
        /// <param name="idContribuinte"></param>
        public static List<string> GetReferencesByContribuinteId(int idContribuinte)
        {
            using (SigVafEntities contexto = new SigVafEntities())
            {
                // The result may hold duplicate or null references, one per document, in no
                // guaranteed order.
                return contexto.SPDocumentoFiscal.Where(_ => _.idContribuinte == idContribuinte).Select(_ => _.referencia).ToList();
            }
        }

        /// <summary>
        /// Lista o ID do documento fiscal no banco de dados de acordo com o ID do contribuinte e a referência do arquivo
        /// </summary>
        /// <param name="contribuinteId">Id do contribuinte</param>
        /// <param name="referencia">referencia do doc</param>
        public static int GetIdByContribuinteIdReferencia(int contribuinteId, string referencia)
        {
            using (SigVafEntities contexto = new SigVafEntities())
            {
                // Equals is translated to SQL equality, so a null referencia matches no row and
                // the method returns 0.
                SPDocumentoFiscal doc = contexto.SPDocumentoFiscal.Where(_ => _.idContribuinte == contribuinteId).FirstOrDefault(_ => _.referencia.Equals(referencia));
                if (doc != null)
                    return doc.idDocumentoFiscal;
            }

            // Zero means "not found" and is never returned for an existing document.
            return 0;
        }


        /// <summary>
        /// Atualiza o Status da Declaração
        /// </summary>
        /// <param name="id">Id da nota fical</param>
        /// <param name="status">Status da declaração</param>
        public static int UpdateStatus(int id, Enums.StatusDeclaracao status)
        {
            using (SigVafEntities contexto = new SigVafEntities())
            {
                // If the id does not exist, doc is null and the next line throws
                // NullReferenceException.
                SPDocumentoFiscal doc = contexto.SPDocumentoFiscal.FirstOrDefault(_ => _.idDocumentoFiscal == id);
                doc.idStatusDeclaracao = (int)status;
                // The returned value is the number of rows written, normally 1.
                return contexto.SaveChanges();
            }
        }

        /// <summary>
        /// Verifica se o documento já existe.
        /// </summary>
        /// <param name="contribuinteId"></param>
        /// <param name="referencia"></param>
        public static bool Exists(int contribuinteId, string referencia, string tipo)
        {
            using (SigVafEntities contexto = new SigVafEntities())
            {
                // A document counts as a duplicate only when taxpayer, reference and type all
                // match; the same reference with a different tipo is allowed.
                return contexto.SPDocumentoFiscal.Where(_ => _.idContribuinte== contribuinteId).Where(_ => _.referencia.Equals(referencia)).Any(_ => _.tipo.Equals(tipo));
            }
        }
    }
}
