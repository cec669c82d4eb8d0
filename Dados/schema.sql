-- The tables and columns that the SQL in Dados names, in their plainest form.
CREATE TABLE AlnevoSrv (
  Idaut INT AUTO_INCREMENT PRIMARY KEY,
  DataIniAndam DATETIME NULL,
  GeraAudiencia INT NULL,
  UpperCaseBusca INT NULL,
  ProvedorCaptcha INT NULL,
  UsuarioCaptcha VARCHAR(100) NULL,
  SenhaCaptcha VARCHAR(100) NULL,
  ConsAndAutom INT NULL
);

CREATE TABLE Parametros (
  Idaut INT AUTO_INCREMENT PRIMARY KEY,
  IdCliente INT NULL,
  DirDocumentos VARCHAR(255) NULL
);

CREATE TABLE Usuarios (
  Idaut INT AUTO_INCREMENT PRIMARY KEY,
  Id VARCHAR(50) NULL,
  IdContato INT NULL,
  InibeAlertas INT NULL
);

CREATE TABLE Contatos (
  Idaut INT AUTO_INCREMENT PRIMARY KEY,
  IdPessoa INT NULL,
  Nome VARCHAR(100) NULL,
  Email VARCHAR(100) NULL,
  EmailP VARCHAR(100) NULL
);

CREATE TABLE Pessoas (
  Idaut INT AUTO_INCREMENT PRIMARY KEY,
  IdEmpresa INT NULL
);

CREATE TABLE Empresas (
  Idaut INT AUTO_INCREMENT PRIMARY KEY,
  Razao_Soc VARCHAR(100) NULL
);

CREATE TABLE Processos (
  Idaut INT AUTO_INCREMENT PRIMARY KEY,
  IdEquipe INT NULL,
  Titulo VARCHAR(255) NULL
);

CREATE TABLE LitisCons (
  Idaut INT AUTO_INCREMENT PRIMARY KEY,
  IdProcesso INT NULL,
  IdCliente INT NULL,
  Principal INT NULL,
  NrPasta VARCHAR(50) NULL
);

CREATE TABLE DesdProc (
  Idaut INT AUTO_INCREMENT PRIMARY KEY,
  IdProcesso INT NULL,
  NrUnificado VARCHAR(25) NULL,
  NrProcesso VARCHAR(50) NULL,
  PInstancia INT NULL,
  UltImportacao DATETIME NULL,
  PJe INT NULL,
  DataIncl DATETIME NULL,
  RealizaImp INT NULL,
  Encerrado INT NULL,
  Autor VARCHAR(100) NULL,
  PteContr VARCHAR(50) NULL,
  Julgador VARCHAR(50) NULL,
  Observ TEXT NULL
);

CREATE TABLE AcomProc (
  Idaut INT AUTO_INCREMENT PRIMARY KEY,
  IdProcesso INT NULL,
  IdDesdProc INT NULL,
  NrProcesso VARCHAR(50) NULL,
  Data DATETIME NULL,
  IdTpAcomp INT NULL,
  Interno INT NULL,
  Historico TEXT NOT NULL,
  Obsv TEXT NULL,
  Codigo VARCHAR(20) NULL,
  Origem INT NULL,
  IdServico INT NULL
);

CREATE TABLE Atividades (
  Idaut INT AUTO_INCREMENT PRIMARY KEY,
  Modo INT NULL,
  CreatedOn DATETIME NULL,
  CreatedBy INT NULL,
  Subject VARCHAR(255) NULL,
  Contact VARCHAR(100) NULL,
  ContactId INT NULL,
  BackColor INT NULL,
  FontColor INT NULL,
  FontStyle VARCHAR(20) NULL,
  FontSize INT NULL,
  Priority VARCHAR(20) NULL,
  Notes TEXT NULL,
  Reminder VARCHAR(20) NULL,
  ReminderTime VARCHAR(5) NULL,
  ReminderDate DATETIME NULL,
  Status INT NULL,
  IdPessoa INT NULL,
  IdDesdProc INT NULL,
  IdProcesso INT NULL,
  IdTipoCompr INT NULL,
  EntryId INT NULL,
  FlagTransf INT NULL,
  StartDate DATETIME NULL,
  ShowTimeAs VARCHAR(20) NULL,
  EndDate DATETIME NULL,
  Location VARCHAR(255) NULL,
  AlarmLeadIndex INT NULL,
  AllDay VARCHAR(5) NULL,
  StartTime VARCHAR(5) NULL,
  EndTime VARCHAR(5) NULL,
  TpOrigem VARCHAR(5) NULL,
  IdOrigem INT NULL,
  TpTabela CHAR(1) NULL,
  IdTabela INT NULL
);

CREATE TABLE Tarefas (
  Idaut INT AUTO_INCREMENT PRIMARY KEY,
  Subject VARCHAR(255) NULL,
  Notes TEXT NULL,
  TpTabela CHAR(1) NULL,
  IdTabela INT NULL
);

CREATE TABLE Calendario (
  Idaut INT AUTO_INCREMENT PRIMARY KEY,
  IdUsuario INT NULL,
  TipoEvento CHAR(1) NULL,
  IdEvento INT NULL,
  Atribuido INT NULL,
  Lembrete INT NULL,
  DireitosUsu INT NULL,
  Concluido INT NULL,
  ProximoAviso DATETIME NULL,
  EnvioEmail DATETIME NULL
);

CREATE TABLE TabelasC (
  Idaut INT AUTO_INCREMENT PRIMARY KEY,
  Tipo VARCHAR(5) NULL,
  Descricao VARCHAR(100) NULL
);

CREATE TABLE MovFinan (
  Idaut INT AUTO_INCREMENT PRIMARY KEY,
  IdFatura INT NULL,
  Data DATETIME NULL,
  TpContaH CHAR(1) NULL,
  TpContaD CHAR(1) NULL,
  IdVincH INT NULL,
  IdVincD INT NULL,
  DocVinc VARCHAR(255) NULL,
  Terminacao VARCHAR(10) NULL
);

CREATE TABLE Textos (
  Idaut INT AUTO_INCREMENT PRIMARY KEY,
  IdServico INT NULL,
  IdCliente INT NULL,
  IdProcesso INT NULL,
  FilePathAlt VARCHAR(255) NULL,
  Titulo VARCHAR(255) NULL,
  Terminacao VARCHAR(10) NULL
);
