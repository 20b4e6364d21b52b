/*
 * Runs the library end to end against a SQLite file in the working directory. It builds the schema
 * when the file is missing, then saves a user with one person and tries two password hashes
 * against it. It then saves a CNAE and a taxpayer linked to it, and prints the SP taxpayers and
 * the new taxpayer's log rows. Rows from every run stay in the file, so the SP listing grows from
 * run to run.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using SigVaf.Entity;
using SigVaf.Entity.DAO;
using SigVaf.Entity.Domain;

namespace SigVaf.Example
{
    /// <summary>
    /// Example of the library: creates SigVaf.db from the schema when it is missing, then saves a
    /// user and a taxpayer through the services and prints what it reads back.
    /// </summary>
    class Program
    {
        static void Main()
        {
            // The relative name resolves against the working directory, but the schema script is
            // read from the build folder. A file left from an earlier run is kept as it is.
            if (!File.Exists("SigVaf.db"))
            {
                using (var connection = new SqliteConnection("data source=SigVaf.db"))
                {
                    connection.Open();
                    var command = connection.CreateCommand();
                    command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "SigVafModel.sql"));
                    command.ExecuteNonQuery();
                }
                Console.WriteLine("Banco criado: SigVaf.db");
            }

            // The ticks give each run its own login, since the users saved by earlier runs stay in
            // the file.
            string login = "fiscal" + DateTime.Now.Ticks;
            var usuario = UsuarioService.Save(new Usuario
            {
                idPerfil = (int)Enums.Perfil.Fiscal,
                idStatus = (int)Enums.Status.Ativo,
                idEstado = "SP",
                login = login,
                senha = UtilService.HashSha1("segredo"),
                dataCadastro = DateTime.Now,
                Pessoa = { new Pessoa { nome = "Maria Fiscal", idStatus = 1, dataCadastro = DateTime.Now } }
            }, "exemplo");
            Console.WriteLine("Usuário salvo: id {0}, login {1}", usuario.idUsuario, usuario.login);

            // The stored hash came from lower-case text and this one from upper-case. The line
            // prints whether Authenticate returned a user, and the ?. calls print empty values
            // instead of throwing when it returns null.
            var autenticado = UsuarioService.Authenticate(login, UtilService.HashSha1("SEGREDO"));
            Console.WriteLine("Senha certa: {0} ({1}, perfil {2})", autenticado != null, autenticado?.Pessoa.First().nome, autenticado?.Perfil.descricao);
            Console.WriteLine("Senha errada: {0}", UsuarioService.Authenticate(login, UtilService.HashSha1("errada")) != null);

            // The CNAE is saved first so that its generated idCNAE exists for the taxpayer's link
            // row below.
            var cnae = CNAEService.Save(new CNAE { codigo = "47.11-3", descricao = "Comércio varejista", dataCadastro = DateTime.Now }, "exemplo");
            // cpfCnpj is the clock ticks modulo 10^14, which keeps it to at most 14 digits and
            // differs between runs.
            var contribuinte = ContribuinteService.Save(new Contribuinte
            {
                idStatus = (int)Enums.Status.Ativo,
                cpfCnpj = DateTime.Now.Ticks % 100000000000000,
                razaoSocial = "Mercado Exemplo Ltda",
                inscricaoEstadual = "110042490114",
                dataCadastro = DateTime.Now,
                Endereco = { new Endereco { idEstado = "SP", endereco1 = "Rua Um", numero = "10", bairro = "Centro", cidade = "Campinas" } },
                CNAEContribuinte = { new CNAEContribuinte { idCNAE = cnae.idCNAE, principal = true } }
            }, "exemplo");
            Console.WriteLine("Contribuinte salvo: id {0}", contribuinte.idContribuinte);

            foreach (var c in ContribuinteService.GetAllByUF("SP"))
            {
                // First() throws when a listed taxpayer has no address.
                Console.WriteLine("SP: {0} {1} IE {2}, {3}, CNAE {4}", c.idContribuinte, c.razaoSocial, c.inscricaoEstadual,
                    c.Endereco.First().cidade, string.Join(",", c.CNAEContribuinte.Select(_ => _.CNAE.codigo)));
            }

            foreach (var log in LogService<Contribuinte>.GetByTableRegisterId("Contribuinte", contribuinte.idContribuinte))
            {
                Console.WriteLine("Log {0} {1} {2}: {3}", log.tabela, log.idRegistro, log.usuario, log.dados);
            }
        }
    }
}
