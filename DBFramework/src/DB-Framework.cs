/*
 * Maps table rows to objects over SQLite by building SQL text from attribute objects. DBAttrStatic
 * holds each column's fixed metadata; DBAttrBasis subclasses pair it with a value and a search
 * operator and render that value as SQL or HTML; SQLObjekt subclasses supply their attribute list
 * and table name. SQLObjekt.syncMitDB turns the object's status into an INSERT, UPDATE or DELETE
 * built from key and non-key attributes. The static sucheInDB overloads and the min/max helpers
 * assemble SELECT text from search attributes and fill DataTables through a DBConnect, which only
 * stores the connection string.
 */
using System;
using System.Collections;
using System.Data;

using System.Data.SQLite;

namespace DBFramework
{
    /// <summary>
    /// Per-column metadata that does not change after construction: the key flag, the column name,
    /// the prompt text, and the HTML field width and maximum input length that toHtmlFeld writes
    /// out.
    /// </summary>
    public class DBAttrStatic
    {
        private bool schluessel;
        private string name;
        private string prompt;
        private int size;
        private int maxLaenge;
        /// <summary>
        /// Uses size as the maximum length too, so the input field accepts exactly as many
        /// characters as it shows.
        /// </summary>
        public DBAttrStatic(bool schluessel, string name, string prompt, int size)
        {
            this.schluessel = schluessel;
            this.name = name;
            this.prompt = prompt;
            this.size = size;
            this.maxLaenge = size;
        }

        /// <summary>
        /// Lets the accepted length differ from the displayed width; for example, size 10 with
        /// maxLaenge 40 shows ten characters but accepts forty.
        /// </summary>
        public DBAttrStatic(bool schluessel, string name, string prompt, int size, int maxLaenge)
        {
            this.schluessel = schluessel;
            this.name = name;
            this.prompt = prompt;
            this.size = size;
            this.maxLaenge = maxLaenge;
        }
        public bool istSchluessel()
        {
            return schluessel;
        }
        public string getName()
        {
            return name;
        }
        public int getSize()
        {
            return size;
        }
        public int getMaxLaenge()
        {
            return maxLaenge;
        }
        public string getPrompt()
        {
            return prompt;
        }
    }

    /// <summary>
    /// Base for a typed column value. Subclasses convert text to and from their value and render it
    /// as SQL or HTML. This class adds the search operator, the where-clause text and HTML field
    /// assembly on top of the shared DBAttrStatic.
    /// </summary>
    public abstract class DBAttrBasis : IFWhereClause
    {
        /// <summary>
        /// Placeholder values for empty fields by type. A SQL value whose text equals LEERINT's -1
        /// is what the insert builder replaces with NULL.
        /// </summary>
        public static ValueType LEERTIMESTAMP = new DateTime(0);
        public static string LEERSTRING = "";
        public static int LEERINT = -1;
        /* Bedingung fuer Datenbanksuche */
        public const int KLEINER = 1;
        public const int KLEINERGLEICH = 2;
        public const int GLEICH = 3;
        public const int UNGLEICH = 4;
        public const int GROESSERGLEICH = 5;
        public const int GROESSER = 6;
        public const int LIKE = 9;
        public const int LIKE_RAW = 10;
        public const int WORT = 20;
        public const int WORT_STERN = 21;
        public const int STERN_WORT = 22;
        public const int STERN_WORT_STERN = 23;
        public const int PHRASE = 30;
        /// <summary>
        /// Defaults to 0, which matches no code, so getVergleichsOperatorString returns LEERSTRING
        /// until an operator is assigned, for example through suchAttribut.
        /// </summary>
        public int vergleichsOperator;
        protected DBAttrStatic attrStatic;
        public abstract void setValue(string attrValue);
        public abstract string toString();
        public abstract string toSqlText(string vergleichsOperator);
        public abstract string toSqlText();
        public abstract string toSqlWert();
        public abstract string toHtmlAnzeige();
        public abstract string toHtmlEingabe(string defaultValue);
        public abstract string toHtmlEingabe();
        public abstract string toHtmlEingabeSuchparameter(string defaultValue);
        public abstract string toHtmlEingabeSuchparameter();
        public abstract string toHtmlEingabeHidden(string defaultValue);
        public abstract string toHtmlEingabeHidden();
        public DBAttrStatic getAttrStatic()
        {
            return attrStatic;
        }
        public int getVergleichsOperator()
        {
            return vergleichsOperator;
        }
        public string getVergleichsOperatorString()
        {
            // LIKE and LIKE_RAW map to the same keyword and differ only in whether sucheInDB wraps
            // the value in %. All word and phrase codes map to INC and differ only in the
            // asterisks toWhereClauseString adds.
            switch (vergleichsOperator)
            {
                case KLEINER:
                    {
                        return "<";
                    }
                case KLEINERGLEICH:
                    {
                        return "<=";
                    }
                case GLEICH:
                    {
                        return "=";
                    }
                case UNGLEICH:
                    {
                        return "!=";
                    }
                case GROESSERGLEICH:
                    {
                        return ">=";
                    }
                case GROESSER:
                    {
                        return ">";
                    }
                case LIKE:
                    {
                        return "LIKE";
                    }
                case LIKE_RAW:
                    {
                        return "LIKE";
                    }
                case WORT:
                    {
                        return "INC";
                    }
                case WORT_STERN:
                    {
                        return "INC";
                    }
                case STERN_WORT:
                    {
                        return "INC";
                    }
                case STERN_WORT_STERN:
                    {
                        return "INC";
                    }
                case PHRASE:
                    {
                        return "INC";
                    }
                default:
                    {
                        return LEERSTRING;
                    }
            }
        }
        /// <summary>
        /// Delegates to the shared metadata, so every attribute built from one DBAttrStatic reports
        /// the same name, prompt and key flag.
        /// </summary>
        public string getName()
        {
            return attrStatic.getName();
        }
        public string toHtmlPrompt()
        {
            return attrStatic.getPrompt();
        }
        public bool istSchluessel()
        {
            return attrStatic.istSchluessel();
        }
        /**
        @return String
    */
        public virtual string toWhereClauseString()
        {
            // Concatenates the column name, the operator and the SQL value. For STERN_WORT_STERN
            // on column titel with SQL value V the result is 'titel INC *V*'; for plain WORT it is
            // 'titel INC V'.
            string whereClause = attrStatic.getName() + " " + getVergleichsOperatorString() + " ";
            // && binds tighter than ||, so this adds a leading asterisk for codes 22 and 23 or for
            // PHRASE.
            if (this.vergleichsOperator >= STERN_WORT && this.vergleichsOperator <= STERN_WORT_STERN || this.vergleichsOperator == PHRASE)
            {
                whereClause += "*";
            }
            whereClause += this.toSqlWert();
            // Adds a trailing asterisk for WORT_STERN, STERN_WORT_STERN and PHRASE, giving
            // open-ended matches after the word.
            if (this.vergleichsOperator == WORT_STERN || this.vergleichsOperator == STERN_WORT_STERN || this.vergleichsOperator == PHRASE)
            {
                whereClause += "*";
            }
            return whereClause;
        }
        protected string createSqlLiterals(string input)
        {
            // Doubles every single quote so the text can sit inside a quoted SQL literal; for
            // example, it's becomes it''s. A null input throws, because Length is read.
            int i;
            string output = "";
            for (i = 0; i < input.Length; i++)
            {
                if (input[i] == '\'')
                {
                    output += "''";
                }
                else
                {
                    output += input[i];
                }
            }
            return output;
        }
        /**
        HTML-Eingabefeld (text, hidden) mit Namenspraefix fuer das Attribut
    */
        protected string toHtmlFeld(string typ, string praefix, string wert)
        {
            // Only the value is HTML-encoded; the field name is the prefix followed by the column
            // name. For typ text, praefix s_, column ort, size 20, maxLaenge 40 and value a<b, the
            // result is <input type="text" name="s_ort" value="a&lt;b" size="20" maxlength="40">.
            string feld = "<input type=\"" + typ + "\" name=\"" + praefix + attrStatic.getName() + "\" value=\"" + System.Net.WebUtility.HtmlEncode(wert) + "\"";
            // Hidden fields are not displayed, so they get no size or maxlength.
            if (typ != "hidden")
            {
                feld += " size=\"" + attrStatic.getSize() + "\" maxlength=\"" + attrStatic.getMaxLaenge() + "\"";
            }
            return feld + ">";
        }
    }

    /// <summary>
    /// Holds one SQLiteConnection together with the most recently used command and adapter.
    /// Constructing it never opens the connection; the write paths open and close it around each
    /// command, and Fill handles it on the read paths.
    /// </summary>
    public class DBConnect
    {
        /**
        Datenbank-Verbindung
    */
        private SQLiteConnection conn;
        /**
        Datenbank-Befehle
    */
        private SQLiteCommand dbCmd;
        /**
        Ueber-/Ergebnistabelle fuer Datenbank-Verbindung
    */
        private SQLiteDataAdapter dbDa;

        /**
        Konstruktor mit Initialisierung der Datenbankverbindung anhand der Verbindungsparameter
    */
        public DBConnect(string dbPath)
        {
            // Creates empty objects first and then lets init set the connection string. The
            // parameterless constructor stops before that step, so init must be called before the
            // object is used.
            this.conn = new SQLiteConnection();
            this.dbCmd = new SQLiteCommand();
            this.dbDa = new SQLiteDataAdapter();
            init(dbPath);
        }

        /**
        Anlegen einer DB-Connection ohne Initialisierung
        */
        public DBConnect()
        {
            this.conn = new SQLiteConnection();
            this.dbCmd = new SQLiteCommand();
            this.dbDa = new SQLiteDataAdapter();
        }

        /**
        Initialisierungsmethode
    */
        public void init(string dbPath)
        {
            // Puts the path in double quotes inside the connection string, so a path with spaces
            // stays one value. DefaultTimeout of 30 is the default command timeout, in seconds,
            // for commands on this connection.
            dbPath = "data source=\"" + dbPath + "\"";
            this.conn.ConnectionString = dbPath;
            this.conn.DefaultTimeout = 30;
        }

        /**
        Holt Datensaetze anhand der SQL-Abfrage ueber die Datenbankverbindung aus der Datenbank 
    */
        public DataSet getDataSet(string sqlTxt, string tableName)
        {
            // Replaces the stored command and adapter on every call. Fill opens the connection if
            // it is closed and returns it to its prior state, so no explicit Open is needed here;
            // the rows land in a table named tableName.
            dbCmd = new SQLiteCommand(sqlTxt, this.conn);
            dbDa = new SQLiteDataAdapter(dbCmd);
            DataSet ds = new DataSet();
            this.dbDa.Fill(ds, tableName);
            return ds;
        }
        /**
        Liefert die Datenbankverbindung
    */
        public SQLiteConnection getCon()
        {
            return conn;
        }
        public void close()
        {
            // Closes the shared connection; a later operation opens it again, because the
            // connection string is kept.
            this.conn.Close();
        }
    }

    /// <summary>
    /// Turns the attribute list and table name that a subclass supplies into SQL for inserting,
    /// updating, deleting and searching. The static fields are shared across all subclasses and
    /// instances.
    /// </summary>
    public abstract class SQLObjekt : DBObjekt
    {

        private static int rsCloseZaehlerMax = 10000;
        private static int rsCloseZaehler = 0;

        /// <summary>
        /// Shared by every subclass: the min/max helpers overwrite it with their latest result
        /// table.
        /// </summary>
        protected static DataTable rs = null;
        protected int result;

        public abstract override ArrayList getAttrVector();
        
        /// <summary>
        /// Inserted verbatim after FROM, INTO or UPDATE in every statement this class builds.
        /// </summary>
        protected abstract string getTableName();

        public abstract override ArrayList sucheInDB(DBConnect dbCon, ArrayList suchparameter);

        /// <summary>
        /// Joins the toSqlText of the attributes chosen by the two flags with trenner, then cuts
        /// off the trailing trenner; if no attribute is chosen, the result is empty. With key id,
        /// non-keys name and ort, and flags (false, true, ", "), the result is 'N, O', where N and
        /// O are the toSqlText results.
        /// </summary>
        private string syncMitDBSqlText(bool schluesselAttribute, bool nichtschluesselAttribute, string trenner)
        {
            ArrayList attribute = getAttrVector();
            string sqlClause = "";
            foreach (DBAttrBasis attribut in attribute)
            {
                if (attribut.istSchluessel() && schluesselAttribute || !attribut.istSchluessel() && nichtschluesselAttribute)
                {
                    sqlClause += attribut.toSqlText() + trenner;
                }
            }
            if (!sqlClause.Equals(""))
            {
                // Entferne das letze trenner aus dem sqlClause Text. 
                sqlClause = sqlClause.Substring(0, sqlClause.Length - trenner.Length);
            }
            return sqlClause;
        }

        /// <summary>
        /// Produces '(columns) VALUES (values)'. The column list takes every attribute, but the
        /// value list takes only those the flags select, so the two lists line up only when both
        /// flags are true, as syncMitDBEinfuegen passes them.
        /// </summary>
        private string syncMitDBSqlEinfuegenText(bool schluesselAttribute, bool nichtschluesselAttribute, string trenner)
        {
            ArrayList attribute = getAttrVector();
            string sqlClause1 = "(";
            string sqlClause2 = sqlClause1;
            DBAttrBasis attribut;
            int i;
            for (i = 0; i < attribute.Count; i++)
            {
                attribut = (DBAttrBasis)attribute[i];
                sqlClause1 += attribut.getName() + trenner;
                if (attribut.istSchluessel() && schluesselAttribute || !attribut.istSchluessel() && nichtschluesselAttribute)
                {
                    // A value whose SQL text is -1 is written as NULL. For example, attributes id
                    // with value -1 and name with value 'x', joined by commas, give (id,name)
                    // VALUES (NULL,'x').
                    sqlClause2 += (attribut.toSqlWert() == "-1" ? "NULL" : attribut.toSqlWert()) + trenner;
                }
            }

            // Entferne das letze trenner aus dem sqlClause Text + schliessende Klammer
            sqlClause1 = sqlClause1.Substring(0, sqlClause1.Length - trenner.Length) + ")";
            sqlClause2 = sqlClause2.Substring(0, sqlClause2.Length - trenner.Length) + ")";

            return sqlClause1 + " VALUES " + sqlClause2;
        }

        /// <summary>
        /// Opens the connection explicitly because ExecuteNonQuery needs an open connection, and
        /// closes it in finally even if the statement throws. A connection that is already open
        /// makes Open throw. syncMitDBEinfuegenOK runs only when at least one row was inserted.
        /// </summary>
        protected override void syncMitDBEinfuegen(DBConnect dbCon)
        {
            SQLiteConnection con = dbCon.getCon();
            SQLiteCommand cmd = new SQLiteCommand("INSERT INTO " + getTableName() + " " + syncMitDBSqlEinfuegenText(true, true, ","), con);
            cmd.Connection.Open();
            int result;
            try
            {
                result = cmd.ExecuteNonQuery();
            }
            finally
            {
                cmd.Connection.Close();
            }
            if (result > 0)
            {
                this.syncMitDBEinfuegenOK(dbCon);
            }
        }

        /// <summary>
        /// Sets every non-key attribute and matches on all key attributes joined with AND, so the
        /// row is identified by its full key. Complete SQL needs at least one key and one non-key
        /// attribute. syncMitDBAendernOK runs only if a row changed.
        /// </summary>
        protected override void syncMitDBAendern(DBConnect dbCon)
        {
            string sqlText = "UPDATE " + getTableName() + " SET " + syncMitDBSqlText(false, true, ", ") + " WHERE " + syncMitDBSqlText(true, false, " AND ");
            SQLiteConnection con = dbCon.getCon();
            SQLiteCommand cmd = new SQLiteCommand(sqlText, con);
            cmd.Connection.Open();
            int result;
            try
            {
                result = cmd.ExecuteNonQuery();
            }
            finally
            {
                cmd.Connection.Close();
            }
            if (result > 0)
            {
                this.syncMitDBAendernOK(dbCon);
            }
        }

        /// <summary>
        /// Deletes by the full key joined with AND and closes the connection in finally, as the
        /// insert path does. syncMitDBLoeschenOK follows only if a row was removed.
        /// </summary>
        protected override void syncMitDBLoeschen(DBConnect dbCon)
        {
            string sqlText = "DELETE FROM " + getTableName() + " WHERE " + syncMitDBSqlText(true, false, " AND ");
            SQLiteConnection con = dbCon.getCon();
            SQLiteCommand cmd = new SQLiteCommand(sqlText, con);
            cmd.Connection.Open();
            int result;
            try
            {
                result = cmd.ExecuteNonQuery();
            }
            finally
            {
                cmd.Connection.Close();
            }
            if (result > 0)
            {
                this.syncMitDBLoeschenOK(dbCon);
            }
        }

        /// <summary>
        /// Builds a SELECT with an optional extra projection, one condition per search attribute
        /// and the free whereClause, then fills a new DataTable. Fill opens and closes the
        /// connection itself.
        /// </summary>
        protected static DataTable sucheInDB(DBConnect dbCon, ArrayList suchAttribute, string aggFunk, string whereClause, string tableName)
        {
            string aggProj;
            if (!String.IsNullOrEmpty(aggFunk))
            {
                // The extra projection is appended after all columns; for example, aggFunk
                // count(*) AS n gives '*, count(*) AS n'.
                aggProj = "*, " + aggFunk;
            }
            else
            {
                aggProj = "*";
            }
            string sqlText = "SELECT " + aggProj + " FROM " + tableName;
            if (suchAttribute.Count > 0)
            {
                sqlText += " WHERE ";

                string vergleich = "";
                string wert;
                DBAttrBasis suchAttr;
                string wertdavor = "";
                for (int i = 0; i < suchAttribute.Count; i++)
                {
                    if (i > 0)
                    {
                        wertdavor = " AND ";
                    }
                    // Uses only objects whose direct base class is DBAttrBasis; deeper subclasses
                    // and other objects add no condition.
                    if (suchAttribute[i].GetType().BaseType == typeof(DBAttrBasis))
                    {
                        suchAttr = (DBAttrBasis)suchAttribute[i];
                        // Saves the current value text so it can be put back after the LIKE case
                        // rewrites it.
                        wert = suchAttr.toString();
                        // Codes without a case here, such as the word and phrase codes or 0, leave
                        // vergleich as the previous attribute set it, or empty for the first
                        // attribute.
                        switch (suchAttr.getVergleichsOperator())
                        {
                            case DBAttrBasis.KLEINER:
                                {
                                    vergleich = "<";
                                    break;
                                }
                            case DBAttrBasis.KLEINERGLEICH:
                                {
                                    vergleich = "<=";
                                    break;
                                }
                            case DBAttrBasis.GLEICH:
                                {
                                    vergleich = "=";
                                    break;
                                }
                            case DBAttrBasis.UNGLEICH:
                                {
                                    vergleich = "!=";
                                    break;
                                }
                            case DBAttrBasis.GROESSERGLEICH:
                                {
                                    vergleich = ">=";
                                    break;
                                }
                            case DBAttrBasis.GROESSER:
                                {
                                    vergleich = ">";
                                    break;
                                }
                            case DBAttrBasis.LIKE:
                                {
                                    vergleich = " LIKE ";
                                    // Wraps the value for substring matching, so berg becomes
                                    // %berg%. LIKE_RAW keeps the caller's own pattern unchanged.
                                    suchAttr.setValue("%" + wert + "%");
                                    break;
                                }
                            case DBAttrBasis.LIKE_RAW:
                                {
                                    vergleich = " LIKE ";
                                    break;
                                }
                        }
                        // If the text already contains the attribute name directly followed by =,
                        // the new condition is joined with OR, so two GLEICH conditions on status
                        // give status=A OR status=B. The next attribute starts again with AND.
                        if (sqlText.IndexOf(suchAttr.getName() + "=") > -1)
                        {
                            wertdavor = " OR ";
                        }
                        sqlText += wertdavor;
                        string valSql = suchAttr.toSqlWert();
                        // A value rendered as null becomes IS null for = and IS NOT null for every
                        // other operator, because a plain comparison with NULL matches no row.
                        if (valSql == "null")
                        {
                            if (vergleich == "=")
                            {
                                sqlText += (suchAttr.getName() + " IS null");
                            }
                            else
                            {
                                sqlText += (suchAttr.getName() + " IS NOT null");
                            }
                        }
                        else
                        {
                            // Inequality is written as NOT followed by the = form of toSqlText.
                            if (vergleich == "!=")
                            {
                                sqlText += (" NOT " + suchAttr.toSqlText("="));
                            }
                            else
                            {
                                sqlText += suchAttr.toSqlText(vergleich);
                            }
                        }
                        // Puts back the text read before the switch, undoing the % wrapping on the
                        // caller's attribute object.
                        suchAttr.setValue(wert);
                    }
                }
            }
            // Consider whereClause string 
            if (!String.IsNullOrEmpty(whereClause.Trim()))
            {
                // whereClause has Trim called on it, so it must not be null; a blank clause is
                // ignored. A clause starting with a space is appended as is, so callers can supply
                // their own connector such as ' ORDER BY x'. Otherwise it is joined with AND after
                // the attribute conditions, or introduced with WHERE when there are none.
                if (suchAttribute.Count > 0)
                {

                    if (whereClause.StartsWith(" "))
                    {
                        sqlText += whereClause;
                    }
                    else
                    {
                        sqlText = sqlText + " AND " + whereClause;
                    }
                }
                else
                {
                    if (whereClause.StartsWith(" "))
                    {
                        sqlText += whereClause;
                    }
                    else
                    {
                        sqlText += " WHERE " + whereClause;
                    }
                }
            }
            DataTable dt = new DataTable();
            SQLiteConnection conn = dbCon.getCon();
            SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(new SQLiteCommand(sqlText, conn));
            dataAdapter.Fill(dt);
            return dt;
        }
        
        /// <summary>
        /// Works like the overload above but has no extra projection. The AND before each later
        /// condition is added before the type check and is never replaced by OR. whereClause is not
        /// trimmed, so a clause of only spaces is still appended.
        /// </summary>
        protected static DataTable sucheInDB(DBConnect dbCon, ArrayList suchAttribute, string whereClause, string tableName)
        {
            string sqlText = "SELECT * FROM " + tableName;
            if (suchAttribute.Count > 0)
            {
                sqlText += " WHERE ";
                string vergleich = "";
                string wert;
                DBAttrBasis suchAttr;
                // Consider indexed attributes
                for (int i = 0; i < suchAttribute.Count; i++)
                {
                    if (i > 0)
                    {
                        sqlText += " AND ";
                    }
                    if (suchAttribute[i].GetType().BaseType == typeof(DBAttrBasis))
                    {
                        suchAttr = (DBAttrBasis)suchAttribute[i];
                        wert = suchAttr.toString();
                        switch (suchAttr.getVergleichsOperator())
                        {
                            case DBAttrBasis.KLEINER:
                                {
                                    vergleich = "<";
                                    break;
                                }
                            case DBAttrBasis.KLEINERGLEICH:
                                {
                                    vergleich = "<=";
                                    break;
                                }
                            case DBAttrBasis.GLEICH:
                                {
                                    vergleich = "=";
                                    break;
                                }
                            case DBAttrBasis.UNGLEICH:
                                {
                                    vergleich = "!=";
                                    break;
                                }
                            case DBAttrBasis.GROESSERGLEICH:
                                {
                                    vergleich = ">=";
                                    break;
                                }
                            case DBAttrBasis.GROESSER:
                                {
                                    vergleich = ">";
                                    break;
                                }
                            case DBAttrBasis.LIKE:
                                {
                                    vergleich = " LIKE ";
                                    suchAttr.setValue("%" + wert + "%");
                                    break;
                                }
                            case DBAttrBasis.LIKE_RAW:
                                {
                                    vergleich = " LIKE ";
                                    break;
                                }
                        }
                        string valSql = suchAttr.toSqlWert();
                        if (valSql == "null")
                        {
                            if (vergleich == "=")
                            {
                                sqlText += (suchAttr.getName() + " IS null");
                            }
                            else
                            {
                                sqlText += (suchAttr.getName() + " IS NOT null");
                            }
                        }
                        else
                        {
                            if (vergleich == "!=")
                            {
                                sqlText += (" NOT " + suchAttr.toSqlText("="));
                            }
                            else
                            {
                                sqlText += suchAttr.toSqlText(vergleich);
                            }
                        }
                        suchAttr.setValue(wert);
                    }
                }
            }
            // Consider whereClause string 
            if (!String.IsNullOrEmpty(whereClause))
            {
                // A null or empty whereClause is skipped; any other clause is attached by the same
                // leading-space rule as in the other overload.
                if (suchAttribute.Count > 0)
                {
                    if (whereClause.StartsWith(" "))
                    {
                        sqlText += whereClause;
                    }
                    else
                    {
                        sqlText = sqlText + " AND " + whereClause;
                    }
                }
                else
                {
                    if (whereClause.StartsWith(" "))
                    {
                        sqlText += whereClause;
                    }
                    else
                    {
                        sqlText += " WHERE " + whereClause;
                    }
                }
            }
            DataTable dt = new DataTable();
            SQLiteConnection conn = dbCon.getCon();
            SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(new SQLiteCommand(sqlText, conn));
            dataAdapter.Fill(dt);
            return dt;
        }
        
        /// <summary>
        /// Returns all matching rows ordered by orderAttrName in descending order, so the first row
        /// holds the largest value. The table is also kept in the shared rs field.
        /// </summary>
        protected static DataTable sucheGroesstenWertInDB1(DBConnect dbCon, string orderAttrName, ArrayList suchAttribute, string tableName)
        {
            string sqlText = "SELECT * FROM " + tableName + " WHERE ";

            for (int i = 0; i < suchAttribute.Count; i++)
            {
                if (suchAttribute[i].GetType().BaseType == typeof(DBAttrBasis))
                {
                    DBAttrBasis suchAttr = (DBAttrBasis)suchAttribute[i];
                    // Each condition is followed by AND, and the surplus tail is cut off after the
                    // loop.
                    sqlText += suchAttr.toSqlText() + " AND ";

                }
            }
            // Removes the trailing ' AND ' (5 characters), or the whole ' WHERE ' (7 characters)
            // when there are no attributes. For example, 'SELECT * FROM t WHERE a=1 AND ' becomes
            // 'SELECT * FROM t WHERE a=1'.
            if (suchAttribute.Count > 0)
            {
                sqlText = sqlText.Substring(0, sqlText.Length - 5);
            }
            else
            {
                sqlText = sqlText.Substring(0, sqlText.Length - 7);
            }
            string sqlStr = sqlText + " order by " + orderAttrName + " desc";

            SQLiteConnection conn = dbCon.getCon();
            SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(new SQLiteCommand(sqlStr, conn));
            rs = new DataTable();
            dataAdapter.Fill(rs);

            return rs;
        }
        /// <summary>
        /// Mirrors sucheGroesstenWertInDB1 with ascending order, so the first row holds the
        /// smallest value; the result also goes into the shared rs.
        /// </summary>
        protected static DataTable sucheKleinstenWertInDB1(DBConnect dbCon, string orderAttrName, ArrayList suchAttribute, string tableName)
        {
            string sqlText = "SELECT * FROM " + tableName + " WHERE ";
            for (int i = 0; i < suchAttribute.Count; i++)
            {
                if (suchAttribute[i].GetType().BaseType == typeof(DBAttrBasis))
                {
                    DBAttrBasis suchAttr = (DBAttrBasis)suchAttribute[i];
                    sqlText = sqlText + suchAttr.toSqlText() + " AND ";

                }
            }
            if (suchAttribute.Count > 0)
            {
                sqlText = sqlText.Substring(0, sqlText.Length - 5);
            }
            else
            {
                sqlText = sqlText.Substring(0, sqlText.Length - 7);
            }

            string sqlStr = sqlText + " order by " + orderAttrName;
            SQLiteConnection conn = dbCon.getCon();
            SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(new SQLiteCommand(sqlStr, conn));
            rs = new DataTable();
            dataAdapter.Fill(rs);
            return rs;
        }
        
        /// <summary>
        /// Selects only the MAX of the column, aliased to the column's own name, so the result cell
        /// can be read by that name below.
        /// </summary>
        protected static string sucheGroesstenWertInDB2(DBConnect dbCon, string orderAttrName, ArrayList suchAttribute, string tableName)
        {
            string sqlText = "SELECT MAX(" + orderAttrName + ") " + orderAttrName + " FROM " + tableName;
            for (int i = 0; i < suchAttribute.Count; i++)
            {
                if (suchAttribute[i].GetType().BaseType == typeof(DBAttrBasis))
                {
                    DBAttrBasis suchAttr = (DBAttrBasis)suchAttribute[i];
                    // WHERE goes before the first attribute and AND before each later one.
                    if (i == 0)
                    {
                        sqlText += " WHERE ";
                    }
                    else
                    {

                        sqlText += " AND ";
                    }
                    sqlText += suchAttr.toSqlText();

                }
            }

            DataTable dt = new DataTable();
            SQLiteConnection conn = dbCon.getCon();
            SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(new SQLiteCommand(sqlText, conn));
            dataAdapter.Fill(dt);
            rs = dt;
            // An aggregate without GROUP BY yields one row, so Rows[0] exists even when nothing
            // matches; in that case the cell holds DBNull.
            return dt.Rows[0][orderAttrName].ToString();
        }
        
        /// <summary>
        /// Only increments the shared counter rsCloseZaehler.
        /// </summary>
        protected static void rsClose(DataTable rs) {
            rsCloseZaehler++;
        }
        
        /// <summary>
        /// Dispatches on the status. GEAENDERT runs an UPDATE and NEU an INSERT, and both end in
        /// SYNCHRON; LOESCHEN runs a DELETE and ends in GELOESCHT; any other status does nothing.
        /// The status is set even when no row was affected, but an exception from the statement
        /// skips the assignment.
        /// </summary>
        public override void syncMitDB(DBConnect dbCon)
        {
            switch (getStatus())
            {

                case GEAENDERT:
                    {
                        syncMitDBAendern(dbCon);
                        status = SYNCHRON;
                        break;
                    }
                case NEU:
                    {
                        syncMitDBEinfuegen(dbCon);
                        status = SYNCHRON;
                        break;
                    }
                case LOESCHEN:
                    {
                        syncMitDBLoeschen(dbCon);
                        status = GELOESCHT;
                        break;
                    }
            }
        }
        /**
        Uebernimmt die Werte einer Ergebniszeile; das Objekt ist danach synchron mit der Datenbank
    */
        protected void setzeWerte(DataRow row)
        {
            // Reads the column named like each attribute. A missing column throws
            // ArgumentException, and a DBNull cell converts to an empty string before setValue.
            foreach (DBAttrBasis attribut in getAttrVector())
            {
                attribut.setValue(row[attribut.getName()].ToString());
            }
            status = SYNCHRON;
        }
        /**
        Liefert ein Suchattribut mit Vergleichsoperator und Wert
    */
        protected static DBAttrBasis suchAttribut(DBAttrBasis attribut, int vergleichsOperator, string wert)
        {
            // Changes and returns the given instance rather than a copy, so reusing one attribute
            // for two search entries makes both carry the last operator and value.
            attribut.vergleichsOperator = vergleichsOperator;
            attribut.setValue(wert);
            return attribut;
        }
        public static DataTable executeQuery(DBConnect dbCon, string sqlText, int maxRows)
        {
            DataTable dt = new DataTable();
            SQLiteConnection conn = dbCon.getCon();
            SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(new SQLiteCommand(sqlText, conn));
            // Fill starts at record 0 and takes at most maxRows rows; a maxRows of 0 reads all
            // rows.
            dataAdapter.Fill(0, maxRows, dt);
            return dt;
        }
        public static int executeUpdate(DBConnect dbCon, string sqlText)
        {
            SQLiteConnection conn = dbCon.getCon();
            SQLiteCommand cmd = new SQLiteCommand(sqlText, conn);
            // Opens the connection for this one statement and closes it in finally. The return
            // value is the affected-row count that ExecuteNonQuery reports.
            conn.Open();
            try
            {
                return cmd.ExecuteNonQuery();
            }
            finally
            {
                conn.Close();
            }
        }
    }

}
