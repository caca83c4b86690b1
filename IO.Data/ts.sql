-- The tables of ts.mdb, as IO.Data.Access and Form1 read and write them.
-- Jet's types: INTEGER PRIMARY KEY AUTOINCREMENT is AutoNumber, INT is Long Integer,
-- SMALLINT is Integer, DOUBLE is Double, TEXT is Text; number fields default to 0.

CREATE TABLE Customers (
	ID INTEGER PRIMARY KEY AUTOINCREMENT,
	SurName TEXT,
	Initial TEXT,
	Address TEXT,
	Telephone TEXT,
	Mobile TEXT,
	Email TEXT
);

CREATE TABLE Jobs (
	jobid INTEGER PRIMARY KEY AUTOINCREMENT,
	custid INT DEFAULT 0,
	custname TEXT,
	siteaddress TEXT,
	descr TEXT,
	_day INT DEFAULT 0,
	_month INT DEFAULT 0,
	_year INT DEFAULT 0
);

CREATE TABLE Quotes (
	quoteid INTEGER PRIMARY KEY AUTOINCREMENT,
	jobid INT DEFAULT 0,
	paymethod TEXT,
	descr TEXT,
	custname TEXT,
	siteaddress TEXT,
	_day INT DEFAULT 0,
	_month INT DEFAULT 0,
	_year INT DEFAULT 0,
	vatcost DOUBLE DEFAULT 0,
	allcostings DOUBLE DEFAULT 0,
	markupcost DOUBLE DEFAULT 0,
	markuppercent DOUBLE DEFAULT 0,
	quotetotal DOUBLE DEFAULT 0,
	vatrate DOUBLE DEFAULT 0,
	nonvatcosts DOUBLE DEFAULT 0,
	validtoday SMALLINT DEFAULT 0,
	validtomonth SMALLINT DEFAULT 0,
	validtoyear SMALLINT DEFAULT 0
);

CREATE TABLE Invoices (
	invoiceid INTEGER PRIMARY KEY AUTOINCREMENT,
	jobid INT DEFAULT 0,
	custid INT DEFAULT 0,
	quoteid INT DEFAULT 0,
	paymethod TEXT,
	descr TEXT,
	custname TEXT,
	siteaddress TEXT,
	_day INT DEFAULT 0,
	_month INT DEFAULT 0,
	_year INT DEFAULT 0,
	vatcost DOUBLE DEFAULT 0,
	allcostings DOUBLE DEFAULT 0,
	markupcost DOUBLE DEFAULT 0,
	markuppercent DOUBLE DEFAULT 0,
	quotetotal DOUBLE DEFAULT 0,
	vatrate DOUBLE DEFAULT 0,
	nonvatcosts DOUBLE DEFAULT 0
);

CREATE TABLE Costings (
	jobid INT DEFAULT 0,
	costindex INT DEFAULT 0,
	hourlyrate DOUBLE DEFAULT 0,
	labourhours DOUBLE DEFAULT 0,
	labourcost DOUBLE DEFAULT 0,
	item1 TEXT,
	item2 TEXT,
	item3 TEXT,
	item4 TEXT,
	itemcost1 DOUBLE DEFAULT 0,
	itemcost2 DOUBLE DEFAULT 0,
	itemcost3 DOUBLE DEFAULT 0,
	itemcost4 DOUBLE DEFAULT 0,
	amount1 DOUBLE DEFAULT 0,
	amount2 DOUBLE DEFAULT 0,
	amount3 DOUBLE DEFAULT 0,
	amount4 DOUBLE DEFAULT 0,
	total1 DOUBLE DEFAULT 0,
	total2 DOUBLE DEFAULT 0,
	total3 DOUBLE DEFAULT 0,
	total4 DOUBLE DEFAULT 0,
	totalcosts DOUBLE DEFAULT 0,
	traveltime DOUBLE DEFAULT 0,
	travelhourlycost DOUBLE DEFAULT 0,
	travelcost DOUBLE DEFAULT 0
);

CREATE TABLE InvoiceCostings (
	jobid INT DEFAULT 0,
	costindex INT DEFAULT 0,
	hourlyrate DOUBLE DEFAULT 0,
	labourhours DOUBLE DEFAULT 0,
	labourcost DOUBLE DEFAULT 0,
	item1 TEXT,
	item2 TEXT,
	item3 TEXT,
	item4 TEXT,
	itemcost1 DOUBLE DEFAULT 0,
	itemcost2 DOUBLE DEFAULT 0,
	itemcost3 DOUBLE DEFAULT 0,
	itemcost4 DOUBLE DEFAULT 0,
	amount1 DOUBLE DEFAULT 0,
	amount2 DOUBLE DEFAULT 0,
	amount3 DOUBLE DEFAULT 0,
	amount4 DOUBLE DEFAULT 0,
	total1 DOUBLE DEFAULT 0,
	total2 DOUBLE DEFAULT 0,
	total3 DOUBLE DEFAULT 0,
	total4 DOUBLE DEFAULT 0,
	totalcosts DOUBLE DEFAULT 0,
	traveltime DOUBLE DEFAULT 0,
	travelhourlycost DOUBLE DEFAULT 0,
	travelcost DOUBLE DEFAULT 0
);
