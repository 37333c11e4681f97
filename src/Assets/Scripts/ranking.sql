-- El ranking online de Gjallarhorn (MariaDB): mariadb < ranking.sql
CREATE DATABASE IF NOT EXISTS gjallarhorn;
CREATE TABLE IF NOT EXISTS gjallarhorn.ranking (
	id INT AUTO_INCREMENT PRIMARY KEY,
	nombre VARCHAR(64) NOT NULL,
	puntos INT NOT NULL
);
CREATE USER IF NOT EXISTS 'gjallarhorn'@'localhost' IDENTIFIED BY 'gjallarhorn';
CREATE USER IF NOT EXISTS 'gjallarhorn'@'127.0.0.1' IDENTIFIED BY 'gjallarhorn';
GRANT SELECT, INSERT, DELETE ON gjallarhorn.ranking TO 'gjallarhorn'@'localhost', 'gjallarhorn'@'127.0.0.1';
