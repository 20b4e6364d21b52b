-- Schema of the SigVaf database (the tables of SigVafModel.ssdl), in the SQL that the
-- SQL Server stand-in (SQLite) runs, followed by the lookup rows that Enums numbers.
CREATE TABLE Arquivo (
    idArquivo INTEGER PRIMARY KEY AUTOINCREMENT,
    idEstado nvarchar(2),
    descricao nvarchar
);
CREATE TABLE CFOP (
    idCFOP INTEGER PRIMARY KEY AUTOINCREMENT,
    codigoFiscalOperacao int NOT NULL,
    descricao nvarchar,
    utilizacao nvarchar,
    CompoeVAF bit NOT NULL,
    dataCadastro datetime NOT NULL
);
CREATE TABLE CNAE (
    idCNAE INTEGER PRIMARY KEY AUTOINCREMENT,
    codigo nvarchar,
    descricao nvarchar,
    dataCadastro datetime NOT NULL
);
CREATE TABLE CNAEContribuinte (
    idCNAEContribuinte INTEGER PRIMARY KEY AUTOINCREMENT,
    idCNAE int NOT NULL,
    idContribuinte int NOT NULL,
    principal bit NOT NULL
);
CREATE TABLE Contador (
    idContador INTEGER PRIMARY KEY AUTOINCREMENT,
    idStatus int NOT NULL,
    cpfCnpj bigint,
    razaoSocial nvarchar,
    fantasia nvarchar,
    crc bigint,
    ddd nvarchar,
    telefone nvarchar,
    email nvarchar,
    dataCadastro datetime NOT NULL
);
CREATE TABLE Contribuinte (
    idContribuinte INTEGER PRIMARY KEY AUTOINCREMENT,
    idStatus int NOT NULL,
    cpfCnpj bigint,
    razaoSocial nvarchar,
    fantasia nvarchar,
    inscricaoEstadual nvarchar,
    ddd nvarchar,
    telefone nvarchar,
    email nvarchar,
    dataCadastro datetime NOT NULL,
    dataAtividade nvarchar,
    codMunDipam nvarchar,
    regimeAtual nvarchar,
    dataRegimeAtual nvarchar,
    situacaoGia nvarchar,
    cnae nvarchar
);
CREATE TABLE Dipam (
    idDipam INTEGER PRIMARY KEY AUTOINCREMENT,
    prefeitura nvarchar,
    municipioSede nvarchar,
    inscricaoEstadual nvarchar,
    cnpj bigint,
    contribuinte nvarchar,
    usuario nvarchar,
    categoria nvarchar,
    inicioAtividade nvarchar,
    anoBase nvarchar,
    cnae nvarchar,
    vo_TotalSaidaSimplesNacional nvarchar,
    vo_TotalSaidaGia nvarchar,
    vo_TotalEntradaGia nvarchar,
    vo_Saldo nvarchar,
    av_DipamGia nvarchar,
    av_DipamGiaSimplesNacional nvarchar,
    dv_DipamGia nvarchar,
    dv_DipamGiaSimplesNacional nvarchar,
    subtotal nvarchar,
    rm_DipamGia nvarchar,
    rm_DipamGiaSimplesNacional nvarchar,
    valorAdicionado nvarchar,
    dataProcessamento datetime NOT NULL,
    mensagemRobo nvarchar,
    inscricaoEstadualConsulta nvarchar
);
CREATE TABLE DipamAcrescimoValorAdicionado (
    idAcrescimoVA INTEGER PRIMARY KEY AUTOINCREMENT,
    idDipam int NOT NULL,
    codigo nvarchar,
    descricao nvarchar,
    valor nvarchar
);
CREATE TABLE DipamDeducoesValorAdicionado (
    idDeducaoVA INTEGER PRIMARY KEY AUTOINCREMENT,
    idDipam int NOT NULL,
    codigo nvarchar,
    descricao nvarchar,
    valor nvarchar
);
CREATE TABLE DipamRateioMunicipio (
    idRateio INTEGER PRIMARY KEY AUTOINCREMENT,
    idDipam int NOT NULL,
    municipio nvarchar,
    valor nvarchar
);
CREATE TABLE DipamRateioMunicipioDetalhe (
    idRateioDetalhe INTEGER PRIMARY KEY AUTOINCREMENT,
    idRateio int NOT NULL,
    codigo nvarchar,
    descricao nvarchar,
    valor nvarchar
);
CREATE TABLE DipamValoresOperacoesPrestacoes (
    idValoresOperacoesPrestacoes INTEGER PRIMARY KEY AUTOINCREMENT,
    idDipam int NOT NULL,
    referencia nvarchar,
    protocolo nvarchar,
    tipo nvarchar,
    dataEntrega nvarchar,
    regimeTributario nvarchar,
    totalSaidas nvarchar,
    totalEntradas nvarchar,
    va nvarchar,
    excl nvarchar
);
CREATE TABLE DipamValoresOperacoesPrestacoesDetalhe (
    idValoresOperacoesPrestacoesDetalhe INTEGER PRIMARY KEY AUTOINCREMENT,
    idValoresOperacoesPrestacoes int NOT NULL,
    cfop nvarchar,
    valorContabil nvarchar,
    baseCalculo nvarchar,
    isento nvarchar,
    outros nvarchar
);
CREATE TABLE Endereco (
    idEndereco INTEGER PRIMARY KEY AUTOINCREMENT,
    idEstado nvarchar(2),
    idContribuinte int,
    idContador int,
    idPessoa int,
    endereco1 nvarchar,
    numero nvarchar,
    complemento nvarchar,
    bairro nvarchar,
    cidade nvarchar,
    cep nvarchar
);
CREATE TABLE Estado (
    idEstado nvarchar(2) NOT NULL PRIMARY KEY,
    nomeEstado nvarchar COLLATE NOCASE
);
CREATE TABLE Formulas (
    idFormula INTEGER PRIMARY KEY AUTOINCREMENT,
    idEstado nvarchar(2),
    idCFOP int,
    formula nvarchar,
    formulaExpressao nvarchar,
    msgCritica nvarchar,
    aplicarTodos bit,
    dataCadastro datetime NOT NULL,
    idEstado1 nvarchar(2)
);
CREATE TABLE IdentificadorArquivo (
    idIdentificadorArquivo INTEGER PRIMARY KEY AUTOINCREMENT,
    idArquivo int NOT NULL,
    descricao nvarchar,
    indicador nvarchar
);
CREATE TABLE Layout (
    idLayout INTEGER PRIMARY KEY AUTOINCREMENT,
    idIdentificadorArquivo int NOT NULL,
    tamanho nvarchar,
    inicial nvarchar,
    final nvarchar,
    campo nvarchar
);
CREATE TABLE Log (
    idLog INTEGER PRIMARY KEY AUTOINCREMENT,
    usuario nvarchar,
    tabela nvarchar,
    idRegistro int NOT NULL,
    dados nvarchar,
    data datetime NOT NULL
);
CREATE TABLE MacAddressUsuario (
    idMac INTEGER PRIMARY KEY AUTOINCREMENT,
    idUsuario int NOT NULL,
    mac nvarchar
);
CREATE TABLE Menu (
    menuId INTEGER PRIMARY KEY AUTOINCREMENT,
    menuPaiId int,
    menuNome nvarchar,
    menuLink nvarchar,
    menuSide nvarchar,
    menuRole nvarchar,
    menuOrder int NOT NULL
);
CREATE TABLE Municipio (
    idMunicipio INTEGER PRIMARY KEY AUTOINCREMENT,
    codFazendaSP int,
    codSIAFI nvarchar,
    idEstado nvarchar(2),
    nomeMunicipio nvarchar COLLATE NOCASE,
    cnpjMunicipio nvarchar
);
CREATE TABLE Parametros (
    idParametro INTEGER PRIMARY KEY AUTOINCREMENT,
    chave nvarchar,
    valor nvarchar,
    descricao nvarchar,
    ativo bit NOT NULL,
    dataCadastro datetime NOT NULL
);
CREATE TABLE Perfil (
    idPerfil INTEGER PRIMARY KEY AUTOINCREMENT,
    descricao nvarchar
);
CREATE TABLE Pessoa (
    idPessoa INTEGER PRIMARY KEY AUTOINCREMENT,
    idStatus int,
    idUsuario int,
    cpfCnpj bigint,
    nome nvarchar,
    matricula int,
    ddd nvarchar,
    telefone nvarchar,
    email nvarchar,
    dataCadastro datetime NOT NULL
);
CREATE TABLE ProtocoloEntrega (
    idProtocoloEntrega INTEGER PRIMARY KEY AUTOINCREMENT,
    idSPDocumentoFiscal int,
    idRJDeclaracao bigint,
    idSPED int,
    idUsuario int,
    dataGeracao datetime NOT NULL,
    ip nvarchar
);
CREATE TABLE RJAtividade (
    idAtividade INTEGER PRIMARY KEY AUTOINCREMENT,
    idStatusAtividade int NOT NULL,
    idContribuinte int NOT NULL,
    idUsuarioOrigem int NOT NULL,
    idUsuarioDestino int,
    dataAtividade datetime,
    comentario nvarchar,
    dataCadastro datetime NOT NULL
);
CREATE TABLE RJDeclan01 (
    id01 INTEGER PRIMARY KEY AUTOINCREMENT,
    tipoRegistro int NOT NULL,
    anoBase int NOT NULL,
    dataGeracao datetime NOT NULL,
    nomeMunicipio nvarchar,
    tipoDestino nvarchar,
    tipoNatureza nvarchar,
    tipoRecepcao nvarchar,
    marcaApuracao nvarchar,
    tipoApropriacao nvarchar,
    dataEntregaInicial datetime,
    dataEntregaFinal datetime,
    dataProcessoInicial datetime,
    dataProcessoFinal datetime,
    numeroMaioresVA nvarchar,
    vaSuperior nvarchar,
    tipoCalculoVA nvarchar
);
CREATE TABLE RJDeclan02 (
    id02 INTEGER PRIMARY KEY AUTOINCREMENT,
    id01 int NOT NULL,
    tipoRegistro int NOT NULL,
    nomeMunicipio nvarchar,
    totalDeclaracao03 int NOT NULL,
    resumoDeclaracao03 nvarchar
);
CREATE TABLE RJDeclaracao (
    idDeclaracao INTEGER PRIMARY KEY AUTOINCREMENT,
    identificador bigint NOT NULL,
    idContribuinte int NOT NULL,
    idContador int,
    idStatusDeclaracao int NOT NULL,
    tipo nvarchar,
    anoRef int,
    mesRef int,
    indRetificadora nvarchar,
    indPeriodicidade nvarchar,
    nomeRepresentante nvarchar,
    dddRepresentante nvarchar,
    telefoneRepresentante nvarchar,
    valorSaldoAnterior decimal(18,2),
    valorSaldoAnteriorST decimal(18,2),
    observacao nvarchar,
    observacaoST nvarchar,
    valorSaldoAnteriorSCE decimal(18,2),
    valorCreditEnergiaSCE decimal(18,2),
    valorEstornoProvisaoSCE decimal(18,2),
    valorProvisaoSCE decimal(18,2),
    indSemMovOperacoesProprias nvarchar,
    indSemMovSubstituicaoTributaria nvarchar,
    indSemMovOutrosICMS nvarchar,
    indSemMovALCZFM nvarchar,
    dataCadastro datetime NOT NULL
);
CREATE TABLE RJDeclaracaoAnalise (
    idDeclaracaoAnalise INTEGER PRIMARY KEY AUTOINCREMENT,
    idDeclaracao bigint NOT NULL,
    idEntradaSaida int NOT NULL,
    idUsuario int NOT NULL,
    data datetime NOT NULL,
    gerarNotificacao bit NOT NULL,
    comentario nvarchar,
    dataCadastro datetime NOT NULL
);
CREATE TABLE RJEntradaInterestaduais (
    idEntradaInterestaduais INTEGER PRIMARY KEY AUTOINCREMENT,
    tipo nvarchar,
    idDeclaracao bigint NOT NULL,
    identificador bigint NOT NULL,
    codigoUF int,
    valorContabil decimal(18,2),
    valorBaseCalculo decimal(18,2),
    valorOutrasOperacoes decimal(18,2),
    valorPetroleoEnergia decimal(18,2),
    valorOutrosProdutos decimal(18,2),
    dataCadastro datetime NOT NULL
);
CREATE TABLE RJEntradaSaida (
    idEntradaSaida INTEGER PRIMARY KEY AUTOINCREMENT,
    tipo nvarchar,
    idDeclaracao bigint NOT NULL,
    identificador bigint NOT NULL,
    idCFOP int NOT NULL,
    valorContabil decimal(18,2),
    valorBaseCalculos decimal(18,2),
    valorImpostos decimal(18,2),
    valorOperacoesIsentas decimal(18,2),
    valorOutrasOperacoes decimal(18,2),
    valorBaseCalculosST decimal(18,2),
    valorImpostoRetidoST decimal(18,2),
    dataCadastro datetime NOT NULL
);
CREATE TABLE RJMovimentacao (
    idMovimentacao INTEGER PRIMARY KEY AUTOINCREMENT,
    tipo nvarchar,
    idDeclaracao bigint NOT NULL,
    identificador bigint NOT NULL,
    seqOcorrencia int,
    valor decimal(18,2),
    descricaoComple nvarchar,
    valorComple1 nvarchar,
    valorComple2 nvarchar,
    valorComple3 nvarchar,
    valorComple4 nvarchar,
    valorComple5 nvarchar,
    dataCadastro datetime NOT NULL
);
CREATE TABLE RJNotificacao (
    idNotificacao INTEGER PRIMARY KEY AUTOINCREMENT,
    idDeclaracao bigint NOT NULL,
    idTipoNotificacao int NOT NULL,
    idStatusNotificacao int NOT NULL,
    idUsuario int NOT NULL,
    nomeArquivo nvarchar,
    dataRetorno datetime NOT NULL,
    dataCadastro datetime NOT NULL
);
CREATE TABLE RJSaidaInterestaduais (
    idSaidaInterestaduais INTEGER PRIMARY KEY AUTOINCREMENT,
    tipo nvarchar,
    idDeclaracao bigint NOT NULL,
    identificador bigint NOT NULL,
    codigoUF int,
    valorContabilNaoContribuinte decimal(18,2),
    valorContabilContribuinte decimal(18,2),
    valorBaseCalculoNaoContribuinte decimal(18,2),
    valorBaseCalculoContribuinte decimal(18,2),
    valorOutrasOperacoes decimal(18,2),
    valorImpostosCobradoST decimal(18,2),
    dataCadastro datetime NOT NULL
);
CREATE TABLE RJSaidasZFMALC (
    idSaidasZFMALC INTEGER PRIMARY KEY AUTOINCREMENT,
    tipo nvarchar,
    idDeclaracao bigint NOT NULL,
    identificador bigint NOT NULL,
    codigoLocalidade int,
    numSerieNotaFiscal nvarchar,
    numSubSerieNotaFiscal nvarchar,
    numNotaFiscal bigint,
    dataEmissao datetime,
    valorNotaFiscal decimal(18,2),
    valorIsentas decimal(18,2),
    numCNPJ bigint,
    numInscricaoSuframa int,
    dataCadastro datetime NOT NULL
);
CREATE TABLE RJSceCompEstabelecimento (
    idSCECompEstabelecimento INTEGER PRIMARY KEY AUTOINCREMENT,
    tipo nvarchar,
    idDeclaracao bigint NOT NULL,
    identificador bigint NOT NULL,
    seqOcorrencia int,
    observacao nvarchar,
    numInscricao int,
    numSerieNotaFiscal nvarchar,
    numSubSerieNotaFiscal nvarchar,
    numNotaFiscal bigint,
    valorCompensado decimal(18,2),
    dataCadastro datetime NOT NULL
);
CREATE TABLE RJSceCompProprio (
    idSCECompProprio INTEGER PRIMARY KEY AUTOINCREMENT,
    tipo nvarchar,
    idDeclaracao bigint NOT NULL,
    identificador bigint NOT NULL,
    seqOcorrencia int,
    observacao nvarchar,
    valorCompensado decimal(18,2),
    dataCadastro datetime NOT NULL
);
CREATE TABLE RJSceRecebido (
    idSCERecebido INTEGER PRIMARY KEY AUTOINCREMENT,
    tipo nvarchar,
    idDeclaracao bigint NOT NULL,
    identificador bigint NOT NULL,
    seqOcorrencia int,
    observacao nvarchar,
    numInscricao int,
    numSerieNotaFiscal nvarchar,
    numSubSerieNotaFiscal nvarchar,
    numNotaFiscal int,
    codPrefixoProcesso nvarchar,
    numeroProcesso bigint,
    anoProcesso int,
    valorSaldoRecebido decimal(18,2),
    dataCadastro datetime NOT NULL
);
CREATE TABLE RJSceTransferido (
    idSCETransferido INTEGER PRIMARY KEY AUTOINCREMENT,
    tipo nvarchar,
    idDeclaracao bigint NOT NULL,
    identificador bigint NOT NULL,
    seqOcorrencia int,
    seqOcorrenciaDest int,
    observacao nvarchar,
    numSerieNotaFiscal nvarchar,
    numSubSerieNotaFiscal nvarchar,
    numNotafiscal bigint,
    codPrefixoProcesso nvarchar,
    numProcesso bigint,
    anoProcesso int,
    numInscricao int,
    valorSaldoTransferido decimal(18,2),
    observacaoDestino nvarchar,
    dataCadastro datetime NOT NULL
);
CREATE TABLE Regras (
    idRegra INTEGER PRIMARY KEY AUTOINCREMENT,
    idEstado nvarchar(2),
    idCNAE int,
    idCFOP int NOT NULL,
    regra nvarchar,
    regraExpressao nvarchar,
    msgCritica nvarchar,
    dataCadastro datetime
);
CREATE TABLE RelacionamentoCFOP (
    idRelacionamento INTEGER PRIMARY KEY AUTOINCREMENT,
    idCFOPOrigem int NOT NULL,
    idCFOPDestino int NOT NULL,
    ativo bit NOT NULL,
    dataCadastro datetime NOT NULL
);
CREATE TABLE SPAtividade (
    idAtividade INTEGER PRIMARY KEY AUTOINCREMENT,
    idStatusAtividade int NOT NULL,
    idContribuinte int NOT NULL,
    idUsuarioOrigem int NOT NULL,
    idUsuarioDestino int,
    dataAtividade datetime,
    comentario nvarchar,
    dataCadastro datetime NOT NULL
);
CREATE TABLE SPCredAcum (
    idCredAcum INTEGER PRIMARY KEY AUTOINCREMENT,
    idOcorrencia int,
    cr nvarchar,
    codAutorizacao nvarchar,
    valor decimal(18,2)
);
CREATE TABLE SPDetalhesCFOP (
    idDetalhesCFOP INTEGER PRIMARY KEY AUTOINCREMENT,
    idDocumentoFiscal int,
    idCFOP int NOT NULL,
    cr nvarchar,
    valorContabil decimal(18,2),
    valorBaseCalculo decimal(18,2),
    valorImposto decimal(18,2),
    valorIsentasNaoTrib decimal(18,2),
    valorOutras decimal(18,2),
    valorImpostoRetidoST decimal(18,2),
    valorImpRetSubstitutoST decimal(18,2),
    valorImpRetSubstituido decimal(18,2),
    valorOutrosImpostos decimal(18,2),
    q14 nvarchar
);
CREATE TABLE SPDetalhesInterestaduais (
    idDetalhesInterestaduais INTEGER PRIMARY KEY AUTOINCREMENT,
    idDetalhesCFOP int,
    cr nvarchar,
    uf nvarchar(2),
    valorContabil decimal(18,2),
    valorBaseCalculo decimal(18,2),
    valorContabilNaoContribuinte decimal(18,2),
    valorBaseCalculoNaoContribuinte decimal(18,2),
    valorImposto decimal(18,2),
    valorOutras decimal(18,2),
    valorIcmsCobradoST decimal(18,2),
    valorPetroleoEnergia decimal(18,2),
    valorOutrosProdutos decimal(18,2),
    benef int NOT NULL,
    q18 nvarchar,
    uf1 nvarchar(2)
);
CREATE TABLE SPDetalhesPagamentos (
    idDetalhesPagamentos INTEGER PRIMARY KEY AUTOINCREMENT,
    idDocumentoFiscal int,
    cr nvarchar,
    propriaOuST int NOT NULL,
    valorImposto decimal(18,2),
    data datetime NOT NULL
);
CREATE TABLE SPDipamb (
    idDipamb INTEGER PRIMARY KEY AUTOINCREMENT,
    idDocumentoFiscal int,
    cr nvarchar,
    codDip nvarchar,
    municipio nvarchar,
    valor decimal(18,2)
);
CREATE TABLE SPDocumentoFiscal (
    idDocumentoFiscal INTEGER PRIMARY KEY AUTOINCREMENT,
    idRegistroMestre int NOT NULL,
    idContribuinte int NOT NULL,
    idStatusDeclaracao int NOT NULL,
    cr nvarchar,
    regimeTrib nvarchar,
    referencia nvarchar,
    refInicial nvarchar,
    tipo nvarchar,
    movimento int NOT NULL,
    transmitida int NOT NULL,
    valorSaldoCredPeriodoAnt decimal(18,2),
    valorSaldoCredPeriodoAntST decimal(18,2),
    origemSoftware nvarchar,
    origemPreDig int NOT NULL,
    valorIcmsFixPer decimal(18,2),
    chaveInterna nvarchar,
    q07 nvarchar,
    q10 nvarchar,
    q20 nvarchar,
    q30 nvarchar,
    q31 nvarchar
);
CREATE TABLE SPDocumentoFiscalAnalise (
    idDocFiscalAnalise INTEGER PRIMARY KEY AUTOINCREMENT,
    idDocumentoFiscal int NOT NULL,
    idDetalhesCFOP int NOT NULL,
    idUsuario int NOT NULL,
    data datetime NOT NULL,
    gerarNotificacao bit NOT NULL,
    comentario nvarchar,
    dataCadastro datetime NOT NULL
);
CREATE TABLE SPED (
    idSPED INTEGER PRIMARY KEY AUTOINCREMENT,
    dataInicial datetime NOT NULL,
    dataFinal datetime NOT NULL,
    razaoSocial nvarchar,
    cnpj nvarchar,
    cpf nvarchar,
    uf nvarchar,
    ie nvarchar,
    registros nvarchar
);
CREATE TABLE SPIeSubstituido (
    idIeSubstituido INTEGER PRIMARY KEY AUTOINCREMENT,
    idOcorrencia int,
    cr nvarchar,
    ieSubstituido nvarchar,
    nf nvarchar,
    valor decimal(18,2)
);
CREATE TABLE SPIeSubstituto (
    idIeSubstituto INTEGER PRIMARY KEY AUTOINCREMENT,
    idOcorrencia int,
    cr nvarchar,
    ieSubstituto nvarchar,
    nf nvarchar,
    dataInicio datetime,
    dataFim datetime,
    valor decimal(18,2)
);
CREATE TABLE SPIes (
    idIe INTEGER PRIMARY KEY AUTOINCREMENT,
    idOcorrencia int,
    cr nvarchar,
    ie nvarchar,
    valor decimal(18,2)
);
CREATE TABLE SPNotificacao (
    idNotificacao INTEGER PRIMARY KEY AUTOINCREMENT,
    idDocumentoFiscal int NOT NULL,
    idTipoNotificacao int NOT NULL,
    idStatusNotificacao int NOT NULL,
    idUsuario int NOT NULL,
    nomeArquivo nvarchar,
    dataRetorno datetime NOT NULL,
    dataCadastro datetime NOT NULL
);
CREATE TABLE SPOcorrencias (
    idOcorrencia INTEGER PRIMARY KEY AUTOINCREMENT,
    idDocumentoFiscal int,
    cr nvarchar,
    codSubItem nvarchar,
    valor decimal(18,2),
    propriaOuST int NOT NULL,
    fLegal nvarchar,
    ocorrencia nvarchar,
    q25 nvarchar,
    q26 nvarchar,
    q27 nvarchar,
    q28 nvarchar
);
CREATE TABLE SPPrevisaoRepasseICMS (
    idPrevisao INTEGER PRIMARY KEY AUTOINCREMENT,
    idMunicipio int NOT NULL,
    total decimal(18,2)
);
CREATE TABLE SPRegistroExportacao (
    idRegistroExportacao INTEGER PRIMARY KEY AUTOINCREMENT,
    idDocumentoFiscal int,
    cr nvarchar,
    re nvarchar
);
CREATE TABLE SPRegistroMestre (
    idRegistroMestre INTEGER PRIMARY KEY AUTOINCREMENT,
    cr nvarchar,
    tipoDocumento nvarchar,
    dataGeracao datetime NOT NULL,
    horaGeracao time NOT NULL,
    versaoFrontEnd nvarchar,
    versaoPreformatado nvarchar,
    q05 nvarchar
);
CREATE TABLE SPRepasseICMS (
    idRepasse INTEGER PRIMARY KEY AUTOINCREMENT,
    idMunicipio int NOT NULL,
    idTotalRepasse int NOT NULL,
    mesRef int NOT NULL,
    anoRef int NOT NULL
);
CREATE TABLE SPTotalRepasseICMS (
    idTotalRepasse INTEGER PRIMARY KEY AUTOINCREMENT,
    totalIcms decimal(18,2),
    totalIpi decimal(18,2),
    totalCompFinanc decimal(18,2),
    totalIpva decimal(18,2)
);
CREATE TABLE SPValoresPrevisaoRepasseICMS (
    idValoresPrevisao INTEGER PRIMARY KEY AUTOINCREMENT,
    idPrevisao int NOT NULL,
    dataCredito datetime,
    icms decimal(18,2),
    indSemana int NOT NULL
);
CREATE TABLE SPValoresRepasseICMS (
    idValoresRepasse INTEGER PRIMARY KEY AUTOINCREMENT,
    idRepasse int NOT NULL,
    indSemana int NOT NULL,
    periodoArrecadacao nvarchar,
    dataCredito datetime,
    icms decimal(18,2),
    ipi decimal(18,2),
    compFinanc decimal(18,2),
    ipva decimal(18,2)
);
CREATE TABLE SPZFMALC (
    idZFMALC INTEGER PRIMARY KEY AUTOINCREMENT,
    idDetalhesInterestaduais int,
    cr nvarchar,
    nf nvarchar,
    data datetime,
    valor decimal(18,2),
    cnpjDest nvarchar,
    municipioDest nvarchar
);
CREATE TABLE Status (
    idStatus INTEGER PRIMARY KEY AUTOINCREMENT,
    descricao nvarchar
);
CREATE TABLE StatusAtividade (
    idStatusAtividade INTEGER PRIMARY KEY AUTOINCREMENT,
    descricao nvarchar
);
CREATE TABLE StatusDeclaracao (
    idStatusDeclaracao INTEGER PRIMARY KEY AUTOINCREMENT,
    descricao nvarchar
);
CREATE TABLE StatusNotificacao (
    idStatusNotificacao INTEGER PRIMARY KEY AUTOINCREMENT,
    descricao nvarchar
);
CREATE TABLE TextoNotificacao (
    idTextoNotificacao INTEGER PRIMARY KEY AUTOINCREMENT,
    idTipoNotificacao int NOT NULL,
    textoPadrao01 nvarchar,
    textoPadrao02 nvarchar,
    textoPadrao03 nvarchar,
    dataCadastro datetime NOT NULL
);
CREATE TABLE TipoNotificacao (
    idTipoNotificacao int NOT NULL PRIMARY KEY,
    descricao nvarchar
);
CREATE TABLE Usuario (
    idUsuario INTEGER PRIMARY KEY AUTOINCREMENT,
    idPerfil int NOT NULL,
    idStatus int NOT NULL,
    idEstado nvarchar(2),
    login nvarchar,
    senha nvarchar,
    dataCadastro datetime NOT NULL,
    validaMac bit NOT NULL
);
CREATE TABLE ValorDefinitivoPorContribuinte (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    IdContribuinte int NOT NULL,
    Observacao nvarchar,
    Tipo nvarchar,
    Valor decimal(18,2),
    AnoRef int NOT NULL
);
CREATE TABLE ContadorContribuinte (
    idContador int NOT NULL,
    idContribuinte int NOT NULL,
    PRIMARY KEY (idContador, idContribuinte)
);
INSERT INTO Status (idStatus, descricao) VALUES (1, 'Ativo'), (2, 'Inativo');
INSERT INTO Perfil (idPerfil, descricao) VALUES (1, 'Administrador'), (2, 'Gestor'), (3, 'Fiscal'), (4, 'Contribuinte'), (5, 'All');
INSERT INTO StatusAtividade (idStatusAtividade, descricao) VALUES (1, 'Encaminhada'), (2, 'Em Andamento'), (3, 'Encerrada');
INSERT INTO StatusDeclaracao (idStatusDeclaracao, descricao) VALUES (1, 'Em Aberto'), (2, 'Em Análise'), (3, 'Finalizada');
INSERT INTO StatusNotificacao (idStatusNotificacao, descricao) VALUES (1, 'Lido'), (2, 'Não Lido');
INSERT INTO Estado (idEstado, nomeEstado) VALUES
    ('AC', 'Acre'), ('AL', 'Alagoas'), ('AP', 'Amapá'), ('AM', 'Amazonas'), ('BA', 'Bahia'),
    ('CE', 'Ceará'), ('DF', 'Distrito Federal'), ('ES', 'Espírito Santo'), ('GO', 'Goiás'),
    ('MA', 'Maranhão'), ('MT', 'Mato Grosso'), ('MS', 'Mato Grosso do Sul'), ('MG', 'Minas Gerais'),
    ('PA', 'Pará'), ('PB', 'Paraíba'), ('PR', 'Paraná'), ('PE', 'Pernambuco'), ('PI', 'Piauí'),
    ('RJ', 'Rio de Janeiro'), ('RN', 'Rio Grande do Norte'), ('RS', 'Rio Grande do Sul'),
    ('RO', 'Rondônia'), ('RR', 'Roraima'), ('SC', 'Santa Catarina'), ('SP', 'São Paulo'),
    ('SE', 'Sergipe'), ('TO', 'Tocantins');
