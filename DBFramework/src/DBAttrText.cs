/*
 * Holds one text column value and renders it as display text, a quoted SQL literal or HTML input
 * fields. A zero-length value counts as empty: its SQL value is null, and the default given by the
 * caller fills the input fields.
 */
using System;

namespace DBFramework
{
    /**
    Text-Attribut; leer wird als NULL geschrieben
    */
    public class DBAttrText : DBAttrBasis
    {
        private string wert = LEERSTRING;

        public DBAttrText(DBAttrStatic attrStatic)
        {
            this.attrStatic = attrStatic;
            this.vergleichsOperator = GLEICH;
        }
        public override void setValue(string attrValue)
        {
            // null is replaced by LEERSTRING, so the later Length checks never meet null.
            wert = attrValue == null ? LEERSTRING : attrValue;
        }
        public override string toString()
        {
            return wert;
        }
        public override string toSqlText(string vergleichsOperator)
        {
            // The parameter hides the vergleichsOperator field set in the constructor; only the
            // passed operator is used.
            return getName() + " " + vergleichsOperator + " " + toSqlWert();
        }
        public override string toSqlText()
        {
            return toSqlText("=");
        }
        public override string toSqlWert()
        {
            // Empty text gives null, so setValue("") is written as null rather than as ''. Any
            // other text goes through createSqlLiterals and is wrapped in single quotes.
            return wert.Length == 0 ? "null" : "'" + createSqlLiterals(wert) + "'";
        }
        public override string toHtmlAnzeige()
        {
            // Display output is HTML-encoded, so "A&B" becomes "A&amp;B". The input-field methods
            // below pass wert on to toHtmlFeld as it is.
            return System.Net.WebUtility.HtmlEncode(wert);
        }
        public override string toHtmlEingabe(string defaultValue)
        {
            return toHtmlFeld("text", "", wert.Length == 0 ? defaultValue : wert);
        }
        public override string toHtmlEingabe()
        {
            return toHtmlEingabe(LEERSTRING);
        }
        public override string toHtmlEingabeSuchparameter(string defaultValue)
        {
            return toHtmlFeld("text", "such_", wert.Length == 0 ? defaultValue : wert);
        }
        public override string toHtmlEingabeSuchparameter()
        {
            return toHtmlEingabeSuchparameter(LEERSTRING);
        }
        public override string toHtmlEingabeHidden(string defaultValue)
        {
            return toHtmlFeld("hidden", "", wert.Length == 0 ? defaultValue : wert);
        }
        public override string toHtmlEingabeHidden()
        {
            return toHtmlEingabeHidden(LEERSTRING);
        }
    }
}
