/*
 * Writes change-log rows for any entity type. The object is attached to a fresh context so the
 * Entity Framework state manager can report its entity set name and key, and its current values
 * are flattened into JSON-like text. A new Log row is added only when that text differs from the
 * newest log for the same table and record. The query methods read logs back by table name,
 * compared in lower case.
 */
using SigVaf.Entity.DAO;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;

namespace SigVaf.Entity.Domain
{
    public class LogService<TObject> where TObject: class
    {
        public static void Save(string user, TObject obj)
        {
            var registerId = 0;
            var tableName = "";

            using (var context = new SigVafEntities())
            {
                // Attaching gives the object a state entry without queuing a change, so the only
                // thing SaveChanges writes later is the new Log row.
                context.Set<TObject>().Attach(obj);

                var objectContext = ((IObjectContextAdapter)context).ObjectContext;
                var objectStateEntry = objectContext.ObjectStateManager.GetObjectStateEntry(obj);
                tableName = objectStateEntry.EntitySet.Name;

                // Only the first key value is used, parsed as an int; when there are no key
                // values, the record id stays 0.
                if (objectStateEntry.EntityKey.EntityKeyValues.Any())
                    registerId = int.Parse(objectStateEntry.EntityKey.EntityKeyValues[0].Value.ToString());


                var currentValues = context.Entry(obj).CurrentValues;

                var values = currentValues.PropertyNames
                                          .Select(c => new { coluna = "\"" + c + "\": \"" + currentValues[c] + "\"" })
                                          .ToArray()
                                          .Select(c => c.coluna)
                                          .ToList();
                              
                // For set Layout with values idLayout 5 and inicial 12, the text reads { "Layout":
                // {"idLayout": "5","inicial": "12"}}, with every value quoted whatever its type.
                var dados = "{ \"" + tableName + "\": {" + string.Join(",", values) + "}}"; 

                var existe = false;
                
                // Only the latest entry by data for this table and id is compared. Repeated saves
                // of unchanged data add no rows, while a return to an older state is logged again.
                Log log = context.Log.Where(_ => _.tabela.ToLower().Equals(tableName.ToLower()) && _.idRegistro == registerId).OrderByDescending(_ => _.data).FirstOrDefault();

                if(log != null)
                {
                    if (log.dados.Equals(dados))
                        existe = true;
                }
                
                if(existe == false)
                {
                    context.Log.Add(new Log
                    {
                        usuario = user,
                        tabela = tableName,
                        idRegistro = registerId,
                        dados = dados,
                        data = DateTime.Now
                    });

                    context.SaveChanges();
                }   
            }
        }    

        public static IList<Log> GetByTable(string table)
        {
            using (var context = new SigVafEntities())
            {
                return context.Log.Where(_ => _.tabela.ToLower().Equals(table.ToLower()))
                                  .ToList();
            }
        }

        public static IList<Log> GetByTableRegisterId(string table, int registerId)
        {
            using (var context = new SigVafEntities())
            {
                return context.Log.Where(_ => _.tabela.ToLower().Equals(table.ToLower()))
                                  .Where(_ => _.idRegistro == registerId)
                                  .ToList();
            }
        }
    }
}
