-- Startdatenbank TimeTracker.sqlite: leere Tabellen, die der TT-Import liest (THSDbBib)

CREATE TABLE Turnier (
    turnierid INTEGER PRIMARY KEY AUTOINCREMENT,
    veranstalterid INTEGER,
    turnierartid INTEGER,
    bezeichnung TEXT
);

CREATE TABLE Hundefuehrer (
    hundefuehrerid INTEGER PRIMARY KEY AUTOINCREMENT,
    vorname TEXT,
    nachname TEXT
);

CREATE TABLE Hund (
    hundeid INTEGER PRIMARY KEY AUTOINCREMENT,
    name TEXT
);

CREATE TABLE Team (
    teamid INTEGER PRIMARY KEY AUTOINCREMENT,
    turnierid INTEGER,
    hundefuehrerid INTEGER,
    hundeid INTEGER,
    startnummer INTEGER,
    gruppe INTEGER,
    alauf INTEGER,
    jumping INTEGER,
    open TEXT
);
