/*
 * Exercises the DBFramework persistence layer against a throw-away database file, using TestHund,
 * a three-column SQLObjekt mapped to the table hund. Each test instance creates a fresh file with
 * the table and the rows Rex (3), O'Malley (7) and Bello (-1), and Dispose deletes the file.
 * Searches pass DBAttr objects whose vergleichsOperator and value form the conditions, built
 * inline by the attr helper. TestHund's static wrappers forward them to SQLObjekt's search
 * methods, with the table hund and, for minimum and maximum, the column alter_.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using DBFramework;
using Xunit;

namespace Tests
{
    /* Kleine SQLObjekt-Klasse des Tests: das Framework ist eine Bibliothek, der Aufrufer liefert sie */
    public class TestHund : SQLObjekt
    {
        public static DBAttrStatic ID = new DBAttrStatic(true, "id", "Id", 5);
        public static DBAttrStatic NAME = new DBAttrStatic(false, "name", "Name", 40);
        public static DBAttrStatic ALTER = new DBAttrStatic(false, "alter_", "Alter", 3);
        public DBAttrInt id = new DBAttrInt(ID);
        public DBAttrText name = new DBAttrText(NAME);
        public DBAttrInt alter = new DBAttrInt(ALTER);

        public TestHund(int id, string name, int alter)
        {
            this.id.setValue(id);
            this.name.setValue(name);
            this.alter.setValue(alter);
        }
        /// <summary>
        /// geaendert and geladen expose the protected status changes, so tests can put an object
        /// into the changed or the synchronous state.
        /// </summary>
        public void geaendert() { aendern(); }
        public void geladen() { status = SYNCHRON; }
        public override ArrayList getAttrVector() { return new ArrayList { id, name, alter }; }
        protected override string getTableName() { return "hund"; }
        public override ArrayList sucheInDB(DBConnect dbCon, ArrayList suchparameter) { return new ArrayList(); }
        public static DataTable suche(DBConnect dbCon, ArrayList attr) { return sucheInDB(dbCon, attr, "", "hund"); }
        public static DataTable sucheOrder(DBConnect dbCon, ArrayList attr) { return sucheInDB(dbCon, attr, "", " ORDER BY id", "hund"); }
        public static DataTable groesster(DBConnect dbCon, ArrayList attr) { return sucheGroesstenWertInDB1(dbCon, "alter_", attr, "hund"); }
        public static DataTable kleinster(DBConnect dbCon, ArrayList attr) { return sucheKleinstenWertInDB1(dbCon, "alter_", attr, "hund"); }
        public static string groessterWert(DBConnect dbCon, ArrayList attr) { return sucheGroesstenWertInDB2(dbCon, "alter_", attr, "hund"); }
        public static DataTable sucheWo(DBConnect dbCon, string whereClause) { return sucheInDB(dbCon, new ArrayList(), whereClause, "hund"); }
    }

    public class DBFrameworkTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own file name from a
        /// fresh Guid.
        /// </summary>
        private string datei = Path.Combine(Path.GetTempPath(), "dbfw-" + Guid.NewGuid() + ".db");
        private DBConnect dbCon;

        public DBFrameworkTests()
        {
            dbCon = new DBConnect(datei);
            Starterdatenbank.ausfuehren(dbCon, "CREATE TABLE hund (id INTEGER PRIMARY KEY, name TEXT, alter_ INTEGER)");
            new TestHund(1, "Rex", 3).syncMitDB(dbCon);
            new TestHund(2, "O'Malley", 7).syncMitDB(dbCon);
            // Age -1 ends up as NULL in the table, as LeerwerteWerdenNullUndQuotesMaskiert checks,
            // while -12 is stored as given.
            new TestHund(3, "Bello", -1).syncMitDB(dbCon);
        }

        public void Dispose()
        {
            File.Delete(datei);
        }

        /// <summary>
        /// Sets operator and value on the attribute passed in and returns that same object, so
        /// conditions can be written inline in an ArrayList.
        /// </summary>
        private static DBAttrBasis attr(DBAttrBasis a, int op, string wert)
        {
            a.vergleichsOperator = op;
            a.setValue(wert);
            return a;
        }

        private DataTable suche(DBAttrBasis a, int op, string wert)
        {
            return TestHund.suche(dbCon, new ArrayList { attr(a, op, wert) });
        }

        [Fact]
        public void EinfuegenAendernLoeschen()
        {
            TestHund h = new TestHund(1, "Rex", 3);
            // For an object marked as loaded, setValue alone does not cause a write: syncMitDB
            // leaves the stored name at "Rex" until geaendert marks the object GEAENDERT.
            h.geladen();
            h.name.setValue("Rex II");
            h.syncMitDB(dbCon);
            Assert.Equal("Rex", suche(new DBAttrInt(TestHund.ID), DBAttrBasis.GLEICH, "1").Rows[0]["name"]);
            h.geaendert();
            Assert.Equal(DBObjekt.GEAENDERT, h.getStatus());
            h.syncMitDB(dbCon);
            Assert.Equal(DBObjekt.SYNCHRON, h.getStatus());
            Assert.Equal("Rex II", suche(new DBAttrInt(TestHund.ID), DBAttrBasis.GLEICH, "1").Rows[0]["name"]);
            // loeschen followed by syncMitDB removes the row and leaves the object in state
            // GELOESCHT.
            h.loeschen();
            h.syncMitDB(dbCon);
            Assert.Equal(DBObjekt.GELOESCHT, h.getStatus());
            Assert.Equal(0, suche(new DBAttrInt(TestHund.ID), DBAttrBasis.GLEICH, "1").Rows.Count);
        }

        [Fact]
        public void LeerwerteWerdenNullUndQuotesMaskiert()
        {
            DataTable dt = suche(new DBAttrInt(TestHund.ID), DBAttrBasis.GLEICH, "3");
            Assert.Equal(DBNull.Value, dt.Rows[0]["alter_"]);
            Assert.Equal("O'Malley", suche(new DBAttrText(TestHund.NAME), DBAttrBasis.GLEICH, "O'Malley").Rows[0]["name"]);
            // An empty search value compares as NULL: GLEICH "" finds only Bello (id 3), and
            // UNGLEICH "" finds the two rows that have an age.
            Assert.Equal("3", suche(new DBAttrInt(TestHund.ALTER), DBAttrBasis.GLEICH, "").Rows[0]["id"].ToString());
            Assert.Equal(2, suche(new DBAttrInt(TestHund.ALTER), DBAttrBasis.UNGLEICH, "").Rows.Count);
            new TestHund(4, "Rex-1", -12).syncMitDB(dbCon);
            dt = suche(new DBAttrInt(TestHund.ID), DBAttrBasis.GLEICH, "4");
            Assert.Equal("Rex-1", dt.Rows[0]["name"]);
            // Integer columns come back as long, hence -12L.
            Assert.Equal(-12L, dt.Rows[0]["alter_"]);
        }

        [Fact]
        public void FehlerWerdenGemeldetUndDieVerbindungGeschlossen()
        {
            // Inserting id 1 a second time throws, yet the insert that follows still succeeds on
            // the same DBConnect.
            Assert.ThrowsAny<Exception>(() => new TestHund(1, "Rex", 3).syncMitDB(dbCon));
            new TestHund(4, "Struppi", 2).syncMitDB(dbCon);
            Assert.ThrowsAny<Exception>(() => TestHund.sucheWo(dbCon, "gibtsnicht = 1"));
            // The last executeQuery argument limits the rows: 0 returns all four and 2 returns
            // two.
            Assert.Equal(4, SQLObjekt.executeQuery(dbCon, "SELECT * FROM hund", 0).Rows.Count);
            Assert.Equal(2, SQLObjekt.executeQuery(dbCon, "SELECT * FROM hund", 2).Rows.Count);
        }

        [Fact]
        public void SucheMitVergleichsoperatoren()
        {
            // The ages are 3, 7 and NULL, so Bello never matches a comparison: < 7 gives Rex, <= 7
            // gives Rex and O'Malley, > 3 gives O'Malley, and >= 3 gives both.
            Assert.Equal(1, suche(new DBAttrInt(TestHund.ALTER), DBAttrBasis.KLEINER, "7").Rows.Count);
            Assert.Equal(2, suche(new DBAttrInt(TestHund.ALTER), DBAttrBasis.KLEINERGLEICH, "7").Rows.Count);
            Assert.Equal(1, suche(new DBAttrInt(TestHund.ALTER), DBAttrBasis.GROESSER, "3").Rows.Count);
            Assert.Equal(2, suche(new DBAttrInt(TestHund.ALTER), DBAttrBasis.GROESSERGLEICH, "3").Rows.Count);
            Assert.Equal(2, suche(new DBAttrText(TestHund.NAME), DBAttrBasis.UNGLEICH, "Rex").Rows.Count);
            DBAttrBasis like = new DBAttrText(TestHund.NAME);
            // LIKE matches the value as a substring, and here lowercase "mal" finds O'Malley; the
            // attribute still holds "mal" afterwards. LIKE_RAW uses the pattern exactly as given.
            Assert.Equal("O'Malley", suche(like, DBAttrBasis.LIKE, "mal").Rows[0]["name"]);
            Assert.Equal("mal", like.toString());
            Assert.Equal("Bello", suche(new DBAttrText(TestHund.NAME), DBAttrBasis.LIKE_RAW, "B%").Rows[0]["name"]);
            // Both conditions must hold: an age above 1 excludes Bello, and "ex" in the name
            // leaves only Rex.
            DataTable beide = TestHund.sucheOrder(dbCon, new ArrayList { attr(new DBAttrInt(TestHund.ALTER), DBAttrBasis.GROESSER, "1"), attr(new DBAttrText(TestHund.NAME), DBAttrBasis.LIKE, "ex") });
            Assert.Equal("Rex", beide.Rows[0]["name"]);
            Assert.Equal(1, beide.Rows.Count);
        }

        [Fact]
        public void GroessterUndKleinsterWert()
        {
            // Without conditions the largest alter_ is O'Malley's 7. Conditions narrow the rows
            // first, so name Rex alone gives "3", and the smallest age among the rows with age 3
            // is Rex.
            Assert.Equal("O'Malley", TestHund.groesster(dbCon, new ArrayList()).Rows[0]["name"]);
            Assert.Equal("Rex", TestHund.kleinster(dbCon, new ArrayList { attr(new DBAttrInt(TestHund.ALTER), DBAttrBasis.GLEICH, "3") }).Rows[0]["name"]);
            Assert.Equal("7", TestHund.groessterWert(dbCon, new ArrayList()));
            Assert.Equal("3", TestHund.groessterWert(dbCon, new ArrayList { attr(new DBAttrText(TestHund.NAME), DBAttrBasis.GLEICH, "Rex") }));
        }
    }
}
