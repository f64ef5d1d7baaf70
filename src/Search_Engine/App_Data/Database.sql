SET GLOBAL old_mode = 'NO_NULL_COLLATION_IDS';
CREATE DATABASE IF NOT EXISTS search_engine;
CREATE USER IF NOT EXISTS 'search_engine'@'127.0.0.1' IDENTIFIED BY 'search_engine';
GRANT ALL ON search_engine.* TO 'search_engine'@'127.0.0.1';
CREATE TABLE IF NOT EXISTS search_engine.Users (
    UserName VARCHAR(50) NOT NULL PRIMARY KEY,
    Password VARCHAR(50),
    Name VARCHAR(50)
);
