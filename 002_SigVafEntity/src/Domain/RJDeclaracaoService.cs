/*
 * Static data-access helpers for RJDeclaracao records. Each method opens its own SigVafEntities
 * context in a using block and disposes it before returning, so no state is shared between calls.
 * Because the context is already gone when the caller receives the entities, the read queries use
 * Include to eagerly load the related data each screen needs, and only those relations are loaded.
 * Save inserts the declaration and then writes a log entry through LogService.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using SigVaf.Entity.DAO;

namespace SigVaf.Entity.Domain
{
    public class RJDeclaracaoService
    {
        /// <summary>
        /// Carrega declaração por id
        /// </summary>
        public static RJDeclaracao GetSingleById(long id)
        {
            // First throws InvalidOperationException when no row has this id, whereas GetById
            // returns null in that case. No related entities are loaded here.
            using (var banco = new SigVafEntities())
                return banco.RJDeclaracao.First(_ => _.idDeclaracao == id);
        }

        /// <summary>
        /// Salva declaração
        /// </summary>
        public static RJDeclaracao Save(RJDeclaracao declaracao, string usuarioLog)
        {
            // The log call sits after this block, so it runs once the context is disposed. If
            // SaveChanges throws, the exception leaves the method before any log entry is written.
            using (var banco = new SigVafEntities())
            {
                // DbSet.Add marks the declaration as Added, along with any reachable related
                // objects the context does not already track, so those objects are inserted too.
                banco.RJDeclaracao.Add(declaracao);
                banco.SaveChanges();
            }

            //gera log
           LogService<RJDeclaracao>.Save(usuarioLog, declaracao);

            // Returns the same instance that was passed in, with whatever values SaveChanges wrote
            // back onto it.
            return declaracao;
        }

        /// <summary>
        /// Carrega declaração por Id
        /// </summary>
        /// <param name="id">Id da declaração</param>
        public static RJDeclaracao GetById(long id)
        {
            // Loads the declaration with its accountant and status, and with the contributor and
            // that contributor's address, CNAEs and other declarations. It also loads every
            // entry/exit line down to the CFOP's formulas, relations, rules and each rule's CNAE,
            // plus the movement, interstate, ZFM/ALC and SCE collections. The Select form inside
            // Include reaches into the items of a collection. Returns null when the id is absent.
            using (var banco = new SigVafEntities())
                return banco.RJDeclaracao.Include(_ => _.Contador)
                                         .Include(_ => _.Contribuinte)
                                         .Include(_ => _.Contribuinte.Endereco)
                                         .Include(_ => _.Contribuinte.RJDeclaracao)
                                         .Include(_ => _.Contribuinte.CNAEContribuinte)
                                         .Include(_ => _.RJEntradaSaida)
                                         .Include(_ => _.RJEntradaSaida.Select(x => x.CFOP))
                                         .Include(_ => _.RJEntradaSaida.Select(x => x.CFOP.Formulas))
                                         .Include(_ => _.RJEntradaSaida.Select(x => x.CFOP.RelacionamentoCFOP))
                                         .Include(_ => _.RJEntradaSaida.Select(x => x.CFOP.Regras))
                                         .Include(_ => _.RJEntradaSaida.Select(x => x.CFOP.Regras.Select(c => c.CNAE)))
                                         .Include(_ => _.RJMovimentacao)
                                         .Include(_ => _.RJEntradaInterestaduais)
                                         .Include(_ => _.RJSaidaInterestaduais)
                                         .Include(_ => _.RJSaidasZFMALC)
                                         .Include(_ => _.RJSceCompEstabelecimento)
                                         .Include(_ => _.RJSceCompProprio)
                                         .Include(_ => _.RJSceRecebido)
                                         .Include(_ => _.RJSceTransferido)
                                         .Include(_ => _.StatusDeclaracao)
                                         .FirstOrDefault(_ => _.idDeclaracao == id);
        }

        /// <summary>
        /// Carrega todos as declarações por Id do Contribuinte - Esta consulta é utilizada na Tela de Modal de Declaração
        /// </summary>
        /// <param name="idContribuinte">Id do Contribuinte</param>
        public static List<RJDeclaracao> GetAllByContribuinteId_ModalDeclaracoes(int idContribuinte)
        {
            // Lighter query that loads only the contributor. It returns an empty list when the
            // contributor has no declarations.
            using (var banco = new SigVafEntities())
                return banco.RJDeclaracao
                    .Include(_ => _.Contribuinte)
                    .Where(_ => _.idContribuinte == idContribuinte)
                    .ToList();
        }

        /// <summary>
        /// Carrega todos as declarações por Id do Contribuinte - Esta consulta é utilizada na Tela de Processo/Contribuinte
        /// </summary>
        /// <param name="idContribuinte">Id do Contribuinte</param>
        public static List<RJDeclaracao> GetAllByContribuinteId_TelaProcesso(int idContribuinte)
        {
            // Like the modal query, but it also loads each entry/exit line with its full CFOP
            // chain (formulas, relations, rules and rule CNAEs) for every declaration of the
            // contributor.
            using (var banco = new SigVafEntities())
                return banco.RJDeclaracao
                    .Include(_ => _.Contribuinte)
                    .Include(_ => _.RJEntradaSaida)
                    .Include(_ => _.RJEntradaSaida.Select(c => c.CFOP))
                    .Include(_ => _.RJEntradaSaida.Select(c => c.CFOP.Formulas))
                    .Include(_ => _.RJEntradaSaida.Select(c => c.CFOP.RelacionamentoCFOP))
                    .Include(_ => _.RJEntradaSaida.Select(c => c.CFOP.Regras))
                    .Include(_ => _.RJEntradaSaida.Select(c => c.CFOP.Regras.Select(x => x.CNAE)))
                    .Where(_ => _.idContribuinte == idContribuinte)
                    .ToList();
        }

        /// <summary>
        /// Carrega todas as declarações - Esta consulta é utilizada no Caixa de Entrada "Tela Principal"
        /// </summary>
        public static List<RJDeclaracao> GetAll_TelaDeclaracao()
        {
            // Loads every declaration in the table with no filter, together with the contributor's
            // CNAEs, status and sibling declarations.
            using (var banco = new SigVafEntities())
                return banco.RJDeclaracao.Include(_ => _.Contribuinte)
                    .Include(_ => _.Contribuinte.CNAEContribuinte)
                    .Include(_ => _.Contribuinte.Status)
                    .Include(_ => _.Contribuinte.RJDeclaracao)
                    .ToList();
        }

        /// <summary>
        /// Busca referencias de declarações do contribuinte
        /// </summary>
        public static List<int> GetReferencesByContribuinteIdAnoRef(int idContribuinte, int anoRef)
        {
            // Returns the reference month of each matching declaration. For example, declarations
            // for months 1, 3 and 3 of the given year yield [1, 3, 3], because nothing removes
            // repeats.
            using (var banco = new SigVafEntities())
                return banco.RJDeclaracao.Where(_ => _.idContribuinte == idContribuinte)
                                         .Where(_ => _.anoRef == anoRef)
                                         .Select(_ => _.mesRef.Value)
                                         .ToList();
        }

        /// <summary>
        /// Finds the id of the declaration for the given contributor, month and year. Since the
        /// query has no ordering, if several rows match, the one returned is whichever the database
        /// yields first.
        /// </summary>
        public static long GetIdByContribuinteIdReferencia(int contribuinteId, int mesRef, int anoRef)
        {
            using (var banco = new SigVafEntities())
            {
                var dec = banco.RJDeclaracao.Where(_ => _.idContribuinte == contribuinteId)
                                            .Where(_ => _.mesRef == mesRef)
                                            .Where(_ => _.anoRef == anoRef)
                                            .FirstOrDefault();

                // Returns 0 when no declaration matches, so callers test for 0 instead of null.
                return dec != null ? dec.idDeclaracao : 0;
            }
        }

        /// <summary>
        /// Atualiza o status da declaração.
        /// </summary>
        public static int UpdateStatus(long idDeclaracao, Enums.StatusDeclaracao status)
        {
            using (var banco = new SigVafEntities())
            {
                // The entity is tracked by this context, so changing it below is picked up by
                // SaveChanges without an explicit update call.
                var declaracao = banco.RJDeclaracao.FirstOrDefault(_ => _.idDeclaracao == idDeclaracao);
                // The enum is stored as its integer value in idStatusDeclaracao.
                declaracao.idStatusDeclaracao = (int)status;
                // Returns the number of rows SaveChanges reports as written.
                return banco.SaveChanges();
            }
        }

        /// <summary>
        /// Retorna se já existe uma declaração
        /// </summary>
        public static bool Exists(int idContribuinte, int anoRef, int mesRef)
        {
            // Only declarations with indRetificadora equal to "N" are counted. A contributor, year
            // and month that has only rectifying declarations therefore reports false.
            using (var banco = new SigVafEntities())
                return banco.RJDeclaracao.Where(_ => _.idContribuinte == idContribuinte)
                                         .Where(_ => _.anoRef == anoRef)
                                         .Where(_ => _.mesRef == mesRef)
                                         .Where(_ => _.indRetificadora.Equals("N")) // Retorna declarações que não foram retificadas
                                         .Any();
        }
    }
}
