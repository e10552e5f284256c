using System;
using System.Collections;

namespace DBFramework
{
    /**
    Schnittstelle fuer Attribute, die sich als WHERE-Bedingung darstellen
    */
    public interface IFWhereClause
    {
        string toWhereClauseString();
    }

    /**
    Basisklasse aller Datenbankobjekte mit ihrem Synchronisationsstatus
    */
    public abstract class DBObjekt
    {
        /* Status gegenueber der Datenbank */
        public const int SYNCHRON = 1;
        public const int GEAENDERT = 2;
        public const int NEU = 5;
        public const int GELOESCHT = 6;
        public const int LOESCHEN = 9;

        /// <summary>
        /// Objects built in code start as NEU; only the OK callbacks below move them on to SYNCHRON
        /// or GELOESCHT.
        /// </summary>
        protected int status = NEU;

        public abstract ArrayList getAttrVector();

        public abstract ArrayList sucheInDB(DBConnect dbCon, ArrayList suchparameter);

        protected abstract void syncMitDBEinfuegen(DBConnect dbCon);

        protected abstract void syncMitDBAendern(DBConnect dbCon);

        protected abstract void syncMitDBLoeschen(DBConnect dbCon);

        public abstract void syncMitDB(DBConnect dbCon);

        public int getStatus()
        {
            return status;
        }

        /**
        Markiert ein aus der Datenbank geladenes Objekt als geaendert
    */
        protected void aendern()
        {
            // Only SYNCHRON becomes GEAENDERT. NEU, LOESCHEN and GELOESCHT objects keep their
            // status, so an edit never turns a pending insert or delete into a change.
            if (status == SYNCHRON)
            {
                status = GEAENDERT;
            }
        }

        /**
        Markiert das Objekt zum Loeschen beim naechsten syncMitDB
    */
        public void loeschen()
        {
            // Overrides any status, NEU included.
            status = LOESCHEN;
        }

        protected void syncMitDBEinfuegenOK(DBConnect dbCon)
        {
            status = SYNCHRON;
        }

        protected void syncMitDBAendernOK(DBConnect dbCon)
        {
            status = SYNCHRON;
        }

        protected void syncMitDBLoeschenOK(DBConnect dbCon)
        {
            status = GELOESCHT;
        }
    }
}
