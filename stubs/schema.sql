-- Stand-in for the product's SQL Server database: the three tables that HR_CoreExt reads, in
-- MariaDB. Dates are held as yyyyMMdd text. Safe to load more than once.
CREATE DATABASE IF NOT EXISTS dbo;
CREATE USER IF NOT EXISTS 'zentara'@'localhost' IDENTIFIED BY 'zentara';
CREATE USER IF NOT EXISTS 'zentara'@'127.0.0.1' IDENTIFIED BY 'zentara';
GRANT ALL ON dbo.* TO 'zentara'@'localhost', 'zentara'@'127.0.0.1';
USE dbo;

CREATE TABLE IF NOT EXISTS hr_md_violation_subcategory (
    landscape varchar(3) NOT NULL,
    code_viol_category varchar(10) NOT NULL,
    code_viol_subcategory varchar(10) NOT NULL,
    description_violet_category varchar(100),
    PRIMARY KEY (landscape, code_viol_subcategory)
);

CREATE TABLE IF NOT EXISTS hr_md_orm_object (
    landscape varchar(3) NOT NULL,
    class varchar(2) NOT NULL,
    object varchar(20) NOT NULL,
    start_date char(8) NOT NULL,
    end_date char(8) NOT NULL,
    description varchar(100),
    abbreviation varchar(40),
    PRIMARY KEY (landscape, class, object, start_date)
);

CREATE TABLE IF NOT EXISTS hr_md_orm_o_o (
    landscape varchar(3) NOT NULL,
    object varchar(20) NOT NULL,
    org_level varchar(2) NOT NULL,
    start_date char(8) NOT NULL,
    end_date char(8) NOT NULL,
    PRIMARY KEY (landscape, object, org_level, start_date)
);
