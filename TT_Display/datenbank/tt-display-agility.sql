-- Startdatenbank tt-display-agility.db: leere Tabellen, Etikettenvorlage "Benutzerdefiniert"
-- Spaltenreihenfolge = Attributvektor der Klassen in AgilityDbBib (Grid-Indizes, Datensicherung)

CREATE TABLE Teilnehmer (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    wkid INTEGER,
    TeamNr INTEGER,
    StartNr INTEGER,
    HfVorname TEXT,
    HfNachname TEXT,
    HundName TEXT,
    StartPos INTEGER,
    CapDisziplinen TEXT,
    A_Lauf TEXT,
    Jumping TEXT,
    Open TEXT,
    Spiele TEXT,
    Gruppe TEXT,
    Fehler_A1 INTEGER,
    Verweigerungen_A1 INTEGER,
    Laufzeit_A1 TEXT,
    Dis_A1 TEXT,
    Fehler_J1 INTEGER,
    Verweigerungen_J1 INTEGER,
    Laufzeit_J1 TEXT,
    Dis_J1 TEXT,
    Fehler_O1 INTEGER,
    Verweigerungen_O1 INTEGER,
    Laufzeit_O1 TEXT,
    Dis_O1 TEXT,
    Fehler_S1 INTEGER,
    Verweigerungen_S1 INTEGER,
    Laufzeit_S1 TEXT,
    Dis_S1 TEXT,
    teamid INTEGER,
    hfid INTEGER,
    hundid INTEGER,
    tag INTEGER,
    DisziplinId INTEGER,
    classId INTEGER,
    gemeldet INTEGER,
    wartend INTEGER,
    gebuehr TEXT,
    bezahlt INTEGER,
    ermaessigt INTEGER,
    anmerkung TEXT
);

CREATE TABLE Wettkampf (
    wkid INTEGER PRIMARY KEY AUTOINCREMENT,
    turnierid INTEGER,
    kennziffer INTEGER,
    bezeichnung TEXT,
    datum TEXT,
    teamscnt INTEGER
);

CREATE TABLE Settings (
    wkid INTEGER,
    autoload INTEGER,
    disziplin TEXT,
    gruppe TEXT,
    startno INTEGER,
    sorttimelimit INTEGER
);

CREATE TABLE Attributes (
    wkid INTEGER PRIMARY KEY,
    A1_Strecke INTEGER,
    A1_StdZeit INTEGER,
    A1_MaxZeit INTEGER,
    A2_Strecke INTEGER,
    A2_StdZeit INTEGER,
    A2_MaxZeit INTEGER,
    A3_Strecke INTEGER,
    A3_StdZeit INTEGER,
    A3_MaxZeit INTEGER,
    J1_Strecke INTEGER,
    J1_StdZeit INTEGER,
    J1_MaxZeit INTEGER,
    J2_Strecke INTEGER,
    J2_StdZeit INTEGER,
    J2_MaxZeit INTEGER,
    J3_Strecke INTEGER,
    J3_StdZeit INTEGER,
    J3_MaxZeit INTEGER,
    Open_Strecke INTEGER,
    Open_StdZeit INTEGER,
    Open_MaxZeit INTEGER,
    OpenSen_Strecke INTEGER,
    OpenSen_StdZeit INTEGER,
    OpenSen_MaxZeit INTEGER,
    A1_Mul TEXT,
    A2_Mul TEXT,
    A3_Mul TEXT,
    J1_Mul TEXT,
    J2_Mul TEXT,
    J3_Mul TEXT,
    Open_Mul TEXT,
    OpenSen_Mul TEXT
);

CREATE TABLE Labels (
    labelid INTEGER PRIMARY KEY AUTOINCREMENT,
    bezeichnung TEXT,
    lastused TEXT,
    top INTEGER,
    left INTEGER,
    height INTEGER,
    width INTEGER,
    disth INTEGER,
    distv INTEGER,
    row INTEGER,
    column INTEGER
);

INSERT INTO Labels (bezeichnung, lastused, top, left, height, width, disth, distv, row, column)
    VALUES ('Benutzerdefiniert', 'Y', 10, 10, 22, 35, 9, 9, 1, 1);
