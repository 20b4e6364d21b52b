/*
 * Saves, authenticates, updates and deactivates users, and provides NovoUsuario, which other test
 * classes call to create a user with a person and address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SigVaf.Entity;
using SigVaf.Entity.DAO;
using SigVaf.Entity.Domain;
using Xunit;

namespace SigVaf.Tests
{
    public class UsuarioTests : BancoTeste
    {
        /// <summary>
        /// Status 1, state SP, a password stored as HashSha1 of a fixed word, and one Pessoa with
        /// one Endereco in Campinas; the profile defaults to Fiscal.
        /// </summary>
        internal static Usuario NovoUsuario(string login, Enums.Perfil perfil = Enums.Perfil.Fiscal)
        {
            return UsuarioService.Save(new Usuario
            {
                idPerfil = (int)perfil,
                idStatus = 1,
                idEstado = "SP",
                login = login,
                senha = UtilService.HashSha1("segredo"),
                dataCadastro = DateTime.Now,
                Pessoa = { new Pessoa { nome = "Nome " + login, idStatus = 1, dataCadastro = DateTime.Now,
                    Endereco = { new Endereco { idEstado = "SP", cidade = "Campinas" } } } }
            }, "teste");
        }

        [Fact]
        public void Usuario_SavesAndAuthenticates()
        {
            var usuario = NovoUsuario("maria");

            // The upper-case password still matches because HashSha1 upper-cases its input; the
            // result also carries Perfil and the person's address.
            var autenticado = UsuarioService.Authenticate("maria", UtilService.HashSha1("SEGREDO"));
            Assert.Equal(usuario.idUsuario, autenticado.idUsuario);
            Assert.Equal("Fiscal", autenticado.Perfil.descricao);
            Assert.Equal("Campinas", autenticado.Pessoa.Single().Endereco.Single().cidade);
            Assert.Null(UsuarioService.Authenticate("maria", UtilService.HashSha1("errada")));

            // Login and the nested person's name change on the authenticated entity and are saved
            // together.
            autenticado.login = "maria.silva";
            autenticado.Pessoa.Single().nome = "Maria Silva";
            UsuarioService.Save(autenticado, "teste");

            var lido = UsuarioService.GetUsuario(usuario.idUsuario);
            Assert.Equal("maria.silva", lido.login);
            Assert.Equal("Maria Silva", lido.Pessoa.Single().nome);
            Assert.Equal("maria.silva", UsuarioService.GetSingle(usuario.idUsuario).login);
            Assert.Single(UsuarioService.GetAll());
            // Two log entries for this user: the insert and the update.
            Assert.Equal(2, LogService<Usuario>.GetByTableRegisterId("Usuario", usuario.idUsuario).Count);
        }

        [Fact]
        public void Usuario_IsUniqueAndInativar()
        {
            var maria = NovoUsuario("maria");
            var joao = NovoUsuario("joao");

            // With a login alone, IsUnique is true for a login in use and false for one not found;
            // with an id, false for the user's own id and true for another user's.
            Assert.True(UsuarioService.IsUnique("maria"));
            Assert.False(UsuarioService.IsUnique("ana"));
            Assert.False(UsuarioService.IsUnique("maria", maria.idUsuario));
            Assert.True(UsuarioService.IsUnique("maria", joao.idUsuario));

            Assert.Equal(2, UsuarioService.GetAllByPerfil(Enums.Perfil.Fiscal).Count);
            // After Inativar the user no longer appears in its profile's list.
            UsuarioService.Inativar(new List<int> { joao.idUsuario });
            Assert.Equal(maria.idUsuario, UsuarioService.GetAllByPerfil(Enums.Perfil.Fiscal).Single().idUsuario);
            Assert.Empty(UsuarioService.GetAllByPerfil(Enums.Perfil.Gestor));
        }
    }
}
