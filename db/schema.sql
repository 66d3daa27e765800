CREATE DATABASE IF NOT EXISTS bririvik_AM;
CREATE DATABASE IF NOT EXISTS bririvik_cafinpi;
CREATE DATABASE IF NOT EXISTS idpb_cafinpi;

CREATE TABLE IF NOT EXISTS bririvik_cafinpi.igreja (codigoIgreja INT PRIMARY KEY, nomeIgreja VARCHAR(100) NOT NULL);
CREATE TABLE IF NOT EXISTS bririvik_cafinpi.TB_MESES_FECHAMENTO_IGREJA (codigoIgreja INT, mesReferencia INT, anoReferencia INT, VALORARECEBER DECIMAL(12,2), PRIMARY KEY (codigoIgreja, mesReferencia, anoReferencia));

CREATE TABLE IF NOT EXISTS bririvik_AM.TB_MES_EXTENSO (mesReferencia INT PRIMARY KEY, mesExtenso VARCHAR(20) NOT NULL);
INSERT IGNORE INTO bririvik_AM.TB_MES_EXTENSO VALUES (1, 'Janeiro'), (2, 'Fevereiro'), (3, 'Março'), (4, 'Abril'), (5, 'Maio'), (6, 'Junho'), (7, 'Julho'), (8, 'Agosto'), (9, 'Setembro'), (10, 'Outubro'), (11, 'Novembro'), (12, 'Dezembro');
CREATE TABLE IF NOT EXISTS bririvik_AM.TB_MESES_FECHAMENTO_IGREJA (codigoIgreja INT, mesReferencia INT, anoReferencia INT, dataEntregue DATE, EntregueIgreja TINYINT(1), anexoRelatorio VARCHAR(255), anexoOfx VARCHAR(255), VALORARECEBER DECIMAL(12,2), PRIMARY KEY (codigoIgreja, mesReferencia, anoReferencia));

CREATE TABLE IF NOT EXISTS idpb_cafinpi.TB_MESES_USADOS (mesReferencia INT, anoReferencia INT, PRIMARY KEY (mesReferencia, anoReferencia));
CREATE TABLE IF NOT EXISTS idpb_cafinpi.TB_MES_REFERENCIA (mesReferencia INT, anoReferencia INT, PRIMARY KEY (mesReferencia, anoReferencia));

CREATE USER IF NOT EXISTS 'site'@'127.0.0.1' IDENTIFIED BY 'site';
GRANT ALL ON bririvik_AM.* TO 'site'@'127.0.0.1';
GRANT ALL ON bririvik_cafinpi.* TO 'site'@'127.0.0.1';
GRANT ALL ON idpb_cafinpi.* TO 'site'@'127.0.0.1';
