/*
 * Maps one row per competition of the Attributes table, holding for eight disciplines the course
 * length, standard time, maximum time and a factor. Each instance owns one attribute object per
 * column, all built on shared static column descriptors, and getAttrVector lists them in column
 * order for the inherited row and search handling. Static lookups query the table through the
 * inherited four-argument sucheInDB and wrap each DataRow with the private row constructor.
 * getNewAttributes and getLeereAttributes build instances that are not yet saved, and every getter
 * calls aendern before returning its attribute.
 */
using System;
using System.Collections;
using System.Data;

using DBFramework;

namespace AgilityDbBib
{
    /**
    Parcoursdaten je Wettkampf: Strecke, Standard- und Maximalzeit, Faktor je Disziplin (Tabelle Attributes)
    */
    public class Attributes : SQLObjekt
    {
        /// <summary>
        /// Table name used both by getTableName and as the table argument of every query in this
        /// class.
        /// </summary>
        public static string TABELLE = "Attributes";

        /// <summary>
        /// The column descriptors are static and shared by every instance. Only wkid is built with
        /// true as its first argument; every other column gets false.
        /// </summary>
        public static DBAttrStatic WKID = new DBAttrStatic(true, "wkid", "Wettkampf", 6);
        /// <summary>
        /// Three integer columns per discipline follow, always in the order length, standard time,
        /// maximum time: A1 to A3, J1 to J3, then Open and OpenSen.
        /// </summary>
        public static DBAttrStatic A1_STRECKE = new DBAttrStatic(false, "A1_Strecke", "Strecke A1", 6);
        public static DBAttrStatic A1_STDZEIT = new DBAttrStatic(false, "A1_StdZeit", "Standardzeit A1", 6);
        public static DBAttrStatic A1_MAXZEIT = new DBAttrStatic(false, "A1_MaxZeit", "Maximalzeit A1", 6);
        public static DBAttrStatic A2_STRECKE = new DBAttrStatic(false, "A2_Strecke", "Strecke A2", 6);
        public static DBAttrStatic A2_STDZEIT = new DBAttrStatic(false, "A2_StdZeit", "Standardzeit A2", 6);
        public static DBAttrStatic A2_MAXZEIT = new DBAttrStatic(false, "A2_MaxZeit", "Maximalzeit A2", 6);
        public static DBAttrStatic A3_STRECKE = new DBAttrStatic(false, "A3_Strecke", "Strecke A3", 6);
        public static DBAttrStatic A3_STDZEIT = new DBAttrStatic(false, "A3_StdZeit", "Standardzeit A3", 6);
        public static DBAttrStatic A3_MAXZEIT = new DBAttrStatic(false, "A3_MaxZeit", "Maximalzeit A3", 6);
        public static DBAttrStatic J1_STRECKE = new DBAttrStatic(false, "J1_Strecke", "Strecke J1", 6);
        public static DBAttrStatic J1_STDZEIT = new DBAttrStatic(false, "J1_StdZeit", "Standardzeit J1", 6);
        public static DBAttrStatic J1_MAXZEIT = new DBAttrStatic(false, "J1_MaxZeit", "Maximalzeit J1", 6);
        public static DBAttrStatic J2_STRECKE = new DBAttrStatic(false, "J2_Strecke", "Strecke J2", 6);
        public static DBAttrStatic J2_STDZEIT = new DBAttrStatic(false, "J2_StdZeit", "Standardzeit J2", 6);
        public static DBAttrStatic J2_MAXZEIT = new DBAttrStatic(false, "J2_MaxZeit", "Maximalzeit J2", 6);
        public static DBAttrStatic J3_STRECKE = new DBAttrStatic(false, "J3_Strecke", "Strecke J3", 6);
        public static DBAttrStatic J3_STDZEIT = new DBAttrStatic(false, "J3_StdZeit", "Standardzeit J3", 6);
        public static DBAttrStatic J3_MAXZEIT = new DBAttrStatic(false, "J3_MaxZeit", "Maximalzeit J3", 6);
        public static DBAttrStatic OPEN_STRECKE = new DBAttrStatic(false, "Open_Strecke", "Strecke Open", 6);
        public static DBAttrStatic OPEN_STDZEIT = new DBAttrStatic(false, "Open_StdZeit", "Standardzeit Open", 6);
        public static DBAttrStatic OPEN_MAXZEIT = new DBAttrStatic(false, "Open_MaxZeit", "Maximalzeit Open", 6);
        public static DBAttrStatic OPENSEN_STRECKE = new DBAttrStatic(false, "OpenSen_Strecke", "Strecke OpenSen", 6);
        public static DBAttrStatic OPENSEN_STDZEIT = new DBAttrStatic(false, "OpenSen_StdZeit", "Standardzeit OpenSen", 6);
        public static DBAttrStatic OPENSEN_MAXZEIT = new DBAttrStatic(false, "OpenSen_MaxZeit", "Maximalzeit OpenSen", 6);
        /// <summary>
        /// The eight factors come last. They are paired with DBAttrText below, so their values are
        /// kept and written as quoted text, not as integers.
        /// </summary>
        public static DBAttrStatic A1_MUL = new DBAttrStatic(false, "A1_Mul", "Faktor A1", 6);
        public static DBAttrStatic A2_MUL = new DBAttrStatic(false, "A2_Mul", "Faktor A2", 6);
        public static DBAttrStatic A3_MUL = new DBAttrStatic(false, "A3_Mul", "Faktor A3", 6);
        public static DBAttrStatic J1_MUL = new DBAttrStatic(false, "J1_Mul", "Faktor J1", 6);
        public static DBAttrStatic J2_MUL = new DBAttrStatic(false, "J2_Mul", "Faktor J2", 6);
        public static DBAttrStatic J3_MUL = new DBAttrStatic(false, "J3_Mul", "Faktor J3", 6);
        public static DBAttrStatic OPEN_MUL = new DBAttrStatic(false, "Open_Mul", "Faktor Open", 6);
        public static DBAttrStatic OPENSEN_MUL = new DBAttrStatic(false, "OpenSen_Mul", "Faktor OpenSen", 6);

        /// <summary>
        /// Each instance gets fresh attribute objects. They stay at LEERINT or LEERSTRING until
        /// setzeWerte or a setter fills them.
        /// </summary>
        private DBAttrInt wkId = new DBAttrInt(WKID);
        private DBAttrInt a1Strecke = new DBAttrInt(A1_STRECKE);
        private DBAttrInt a1StdZeit = new DBAttrInt(A1_STDZEIT);
        private DBAttrInt a1MaxZeit = new DBAttrInt(A1_MAXZEIT);
        private DBAttrInt a2Strecke = new DBAttrInt(A2_STRECKE);
        private DBAttrInt a2StdZeit = new DBAttrInt(A2_STDZEIT);
        private DBAttrInt a2MaxZeit = new DBAttrInt(A2_MAXZEIT);
        private DBAttrInt a3Strecke = new DBAttrInt(A3_STRECKE);
        private DBAttrInt a3StdZeit = new DBAttrInt(A3_STDZEIT);
        private DBAttrInt a3MaxZeit = new DBAttrInt(A3_MAXZEIT);
        private DBAttrInt j1Strecke = new DBAttrInt(J1_STRECKE);
        private DBAttrInt j1StdZeit = new DBAttrInt(J1_STDZEIT);
        private DBAttrInt j1MaxZeit = new DBAttrInt(J1_MAXZEIT);
        private DBAttrInt j2Strecke = new DBAttrInt(J2_STRECKE);
        private DBAttrInt j2StdZeit = new DBAttrInt(J2_STDZEIT);
        private DBAttrInt j2MaxZeit = new DBAttrInt(J2_MAXZEIT);
        private DBAttrInt j3Strecke = new DBAttrInt(J3_STRECKE);
        private DBAttrInt j3StdZeit = new DBAttrInt(J3_STDZEIT);
        private DBAttrInt j3MaxZeit = new DBAttrInt(J3_MAXZEIT);
        private DBAttrInt openStrecke = new DBAttrInt(OPEN_STRECKE);
        private DBAttrInt openStdZeit = new DBAttrInt(OPEN_STDZEIT);
        private DBAttrInt openMaxZeit = new DBAttrInt(OPEN_MAXZEIT);
        private DBAttrInt openSenStrecke = new DBAttrInt(OPENSEN_STRECKE);
        private DBAttrInt openSenStdZeit = new DBAttrInt(OPENSEN_STDZEIT);
        private DBAttrInt openSenMaxZeit = new DBAttrInt(OPENSEN_MAXZEIT);
        /// <summary>
        /// The factor fields are DBAttrText, so setValue("0") stores the text "0" here rather than
        /// parsing it.
        /// </summary>
        private DBAttrText a1Mul = new DBAttrText(A1_MUL);
        private DBAttrText a2Mul = new DBAttrText(A2_MUL);
        private DBAttrText a3Mul = new DBAttrText(A3_MUL);
        private DBAttrText j1Mul = new DBAttrText(J1_MUL);
        private DBAttrText j2Mul = new DBAttrText(J2_MUL);
        private DBAttrText j3Mul = new DBAttrText(J3_MUL);
        private DBAttrText openMul = new DBAttrText(OPEN_MUL);
        private DBAttrText openSenMul = new DBAttrText(OPENSEN_MUL);

        /// <summary>
        /// Used for new instances that are not yet saved, and as a throwaway receiver for the
        /// instance method sucheInDB.
        /// </summary>
        private Attributes()
        {
        }

        /// <summary>
        /// Fills the attributes from one result row through the inherited setzeWerte.
        /// </summary>
        private Attributes(DataRow row)
        {
            setzeWerte(row);
        }

        public override ArrayList getAttrVector()
        {
            // Builds a new list on each call, but its elements are this instance's own attribute
            // objects, so setting a value through the list changes this object. The 33 entries are
            // wkid, then the 24 length and time columns, then the 8 factors.
            return new ArrayList { wkId, a1Strecke, a1StdZeit, a1MaxZeit, a2Strecke, a2StdZeit, a2MaxZeit, a3Strecke, a3StdZeit, a3MaxZeit, j1Strecke, j1StdZeit, j1MaxZeit, j2Strecke, j2StdZeit, j2MaxZeit, j3Strecke, j3StdZeit, j3MaxZeit, openStrecke, openStdZeit, openMaxZeit, openSenStrecke, openSenStdZeit, openSenMaxZeit, a1Mul, a2Mul, a3Mul, j1Mul, j2Mul, j3Mul, openMul, openSenMul };
        }

        protected override string getTableName()
        {
            return TABELLE;
        }

        public override ArrayList sucheInDB(DBConnect dbCon, ArrayList suchparameter)
        {
            ArrayList liste = new ArrayList();
            // The empty suffix adds no ordering; each result row becomes its own instance.
            foreach (DataRow row in sucheInDB(dbCon, suchparameter, "", TABELLE).Rows)
            {
                liste.Add(new Attributes(row));
            }
            return liste;
        }

        private static Attributes suche(DBConnect dbCon, ArrayList suchparameter)
        {
            ArrayList liste = new Attributes().sucheInDB(dbCon, suchparameter);
            // Returns only the first row, or null when nothing matches. Further matches are
            // dropped, and without an ORDER BY the database decides which row comes first.
            return liste.Count > 0 ? (Attributes)liste[0] : null;
        }

        public static Attributes getAttributesByWkId(DBConnect dbCon, int wkId)
        {
            // A fresh DBAttrInt on WKID serves only as the column template for one equality
            // condition; the instance fields are not involved.
            return suche(dbCon, new ArrayList { suchAttribut(new DBAttrInt(WKID), DBAttrBasis.GLEICH, wkId.ToString()) });
        }

        /**
        Neue Parcoursdaten (noch nicht gespeichert); alle Werte beginnen mit 0
    */
        public static Attributes getNewAttributes(DBConnect dbCon, int wkId)
        {
            Attributes attributes = new Attributes();
            // Reaches all 33 attributes. The integer columns become 0 through Convert.ToInt32, and
            // the factor columns get the text "0".
            foreach (DBAttrBasis attribut in attributes.getAttrVector())
            {
                attribut.setValue("0");
            }
            // Must come after the loop, which would otherwise leave the competition id at 0.
            attributes.wkId.setValue(wkId);
            return attributes;
        }

        public static Attributes getLeereAttributes()
        {
            // Unlike getNewAttributes, every value stays empty, and toSqlWert renders each one as
            // null.
            return new Attributes();
        }

        public static DataTable getAttributes(DBConnect dbCon)
        {
            // Returns the raw table rather than objects: every row, ordered by wkid.
            return sucheInDB(dbCon, new ArrayList(), " ORDER BY wkid", TABELLE);
        }

        /// <summary>
        /// No getter exposes wkId. Each getter calls aendern before returning, even when the caller
        /// only reads the value; with the aendern shown in DBObjekt, this turns a SYNCHRON object
        /// into GEAENDERT and leaves a NEU object as it is.
        /// </summary>
        public DBAttrInt getA1StreckeAttr()
        {
            aendern();
            return a1Strecke;
        }
        public DBAttrInt getA1StdZeitAttr()
        {
            aendern();
            return a1StdZeit;
        }
        public DBAttrInt getA1MaxZeitAttr()
        {
            aendern();
            return a1MaxZeit;
        }
        public DBAttrInt getA2StreckeAttr()
        {
            aendern();
            return a2Strecke;
        }
        public DBAttrInt getA2StdZeitAttr()
        {
            aendern();
            return a2StdZeit;
        }
        public DBAttrInt getA2MaxZeitAttr()
        {
            aendern();
            return a2MaxZeit;
        }
        public DBAttrInt getA3StreckeAttr()
        {
            aendern();
            return a3Strecke;
        }
        public DBAttrInt getA3StdZeitAttr()
        {
            aendern();
            return a3StdZeit;
        }
        public DBAttrInt getA3MaxZeitAttr()
        {
            aendern();
            return a3MaxZeit;
        }
        /// <summary>
        /// The J1 to J3 getters follow the same pattern as the A getters: length, standard time,
        /// maximum time.
        /// </summary>
        public DBAttrInt getJ1StreckeAttr()
        {
            aendern();
            return j1Strecke;
        }
        public DBAttrInt getJ1StdZeitAttr()
        {
            aendern();
            return j1StdZeit;
        }
        public DBAttrInt getJ1MaxZeitAttr()
        {
            aendern();
            return j1MaxZeit;
        }
        public DBAttrInt getJ2StreckeAttr()
        {
            aendern();
            return j2Strecke;
        }
        public DBAttrInt getJ2StdZeitAttr()
        {
            aendern();
            return j2StdZeit;
        }
        public DBAttrInt getJ2MaxZeitAttr()
        {
            aendern();
            return j2MaxZeit;
        }
        public DBAttrInt getJ3StreckeAttr()
        {
            aendern();
            return j3Strecke;
        }
        public DBAttrInt getJ3StdZeitAttr()
        {
            aendern();
            return j3StdZeit;
        }
        public DBAttrInt getJ3MaxZeitAttr()
        {
            aendern();
            return j3MaxZeit;
        }
        /// <summary>
        /// The Open and OpenSen getters complete the integer columns; the factor getters follow.
        /// </summary>
        public DBAttrInt getOpenStreckeAttr()
        {
            aendern();
            return openStrecke;
        }
        public DBAttrInt getOpenStdZeitAttr()
        {
            aendern();
            return openStdZeit;
        }
        public DBAttrInt getOpenMaxZeitAttr()
        {
            aendern();
            return openMaxZeit;
        }
        public DBAttrInt getOpenSenStreckeAttr()
        {
            aendern();
            return openSenStrecke;
        }
        public DBAttrInt getOpenSenStdZeitAttr()
        {
            aendern();
            return openSenStdZeit;
        }
        public DBAttrInt getOpenSenMaxZeitAttr()
        {
            aendern();
            return openSenMaxZeit;
        }
        /// <summary>
        /// The factor getters hand out DBAttrText, so callers read the value with toString and
        /// write it as a string.
        /// </summary>
        public DBAttrText getA1MulAttr()
        {
            aendern();
            return a1Mul;
        }
        public DBAttrText getA2MulAttr()
        {
            aendern();
            return a2Mul;
        }
        public DBAttrText getA3MulAttr()
        {
            aendern();
            return a3Mul;
        }
        public DBAttrText getJ1MulAttr()
        {
            aendern();
            return j1Mul;
        }
        public DBAttrText getJ2MulAttr()
        {
            aendern();
            return j2Mul;
        }
        public DBAttrText getJ3MulAttr()
        {
            aendern();
            return j3Mul;
        }
        public DBAttrText getOpenMulAttr()
        {
            aendern();
            return openMul;
        }
        public DBAttrText getOpenSenMulAttr()
        {
            aendern();
            return openSenMul;
        }
    }
}
