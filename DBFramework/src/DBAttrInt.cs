/*
 * Holds one integer column value and renders it as display text, an SQL comparison or HTML input
 * fields, with LEERINT standing for an empty column. The value arrives either as an int or as text
 * from a row or form. Each output method first checks for LEERINT and then uses empty text, SQL
 * null or a default supplied by the caller.
 */
using System;

namespace DBFramework
{
    /**
    Ganzzahl-Attribut; leer ist LEERINT und wird als NULL geschrieben
    */
    public class DBAttrInt : DBAttrBasis
    {
        /// <summary>
        /// Starts as LEERINT, so an unset attribute shows as empty and its SQL value is null. A
        /// real value equal to LEERINT cannot be told apart from empty.
        /// </summary>
        private int wert = LEERINT;

        public DBAttrInt(DBAttrStatic attrStatic)
        {
            this.attrStatic = attrStatic;
            // Sets only the inherited field. toSqlText(string) takes its operator as a parameter,
            // which hides this field.
            this.vergleichsOperator = GLEICH;
        }
        public void setValue(int attrValue)
        {
            wert = attrValue;
        }
        public override void setValue(string attrValue)
        {
            if (String.IsNullOrEmpty(attrValue))
            {
                wert = LEERINT;
            }
            else
            {
                // Convert.ToInt32 accepts surrounding whitespace. It throws FormatException for
                // text such as "12abc" or a lone " ", and OverflowException beyond the int range;
                // when it throws, the old value is kept.
                wert = Convert.ToInt32(attrValue);
            }
        }
        public int intValue()
        {
            return wert;
        }
        public override string toString()
        {
            return wert == LEERINT ? LEERSTRING : wert.ToString();
        }
        public override string toSqlText(string vergleichsOperator)
        {
            // For an attribute named wkid that holds 5, with operator "=", the result is "wkid =
            // 5".
            return getName() + " " + vergleichsOperator + " " + toSqlWert();
        }
        public override string toSqlText()
        {
            return toSqlText("=");
        }
        public override string toSqlWert()
        {
            return wert == LEERINT ? "null" : wert.ToString();
        }
        public override string toHtmlAnzeige()
        {
            return toString();
        }
        public override string toHtmlEingabe(string defaultValue)
        {
            // The default is used only while the value is empty, so a stored value always wins
            // over defaultValue.
            return toHtmlFeld("text", "", wert == LEERINT ? defaultValue : toString());
        }
        public override string toHtmlEingabe()
        {
            return toHtmlEingabe(LEERSTRING);
        }
        public override string toHtmlEingabeSuchparameter(string defaultValue)
        {
            return toHtmlFeld("text", "such_", wert == LEERINT ? defaultValue : toString());
        }
        public override string toHtmlEingabeSuchparameter()
        {
            return toHtmlEingabeSuchparameter(LEERSTRING);
        }
        public override string toHtmlEingabeHidden(string defaultValue)
        {
            return toHtmlFeld("hidden", "", wert == LEERINT ? defaultValue : toString());
        }
        public override string toHtmlEingabeHidden()
        {
            return toHtmlEingabeHidden(LEERSTRING);
        }
    }
}
