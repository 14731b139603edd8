/*
 * Carries one record as plain properties: three DateTime values and fifteen strings. Each is read
 * and written straight through its own private field, with no checks or conversions. Strings stay
 * null and dates stay DateTime.MinValue until assigned, so an empty value and an unset one are
 * distinct only for strings. Each property name matches its field name apart from the leading
 * underscore and the case of the first letter.
 */
using System;
using System.Data.Common;
using SOLBELOR.DataLayer;

namespace SOLBELOR.DataLayer
{
    public class TableRGEMPFUVO
    {
        #region Propiedades
        /// <summary>
        /// RgFchIni and RgFchFnl are stored independently, and no relation between them is checked.
        /// </summary>
        private DateTime _rgFchIni;
        public DateTime RgFchIni
        {
            get { return _rgFchIni; }
            set { _rgFchIni = value; }
        }

        private string _rgFunPst;
        public string RgFunPst
        {
            get { return _rgFunPst; }
            set { _rgFunPst = value; }
        }

        /// <summary>
        /// Stored exactly as given; no format check applies.
        /// </summary>
        private string _rgEFunEmail;
        public string RgEFunEmail
        {
            get { return _rgEFunEmail; }
            set { _rgEFunEmail = value; }
        }

        private string _rgEFunCDig;
        public string RgEFunCDig
        {
            get { return _rgEFunCDig; }
            set { _rgEFunCDig = value; }
        }

        private string _rgEFunModeT;
        public string RgEFunModeT
        {
            get { return _rgEFunModeT; }
            set { _rgEFunModeT = value; }
        }

        private DateTime _rgFchFnl;
        public DateTime RgFchFnl
        {
            get { return _rgFchFnl; }
            set { _rgFchFnl = value; }
        }

        /// <summary>
        /// RgCatId and RgFunId are strings, not ints, so any text is accepted as an id.
        /// </summary>
        private string _rgCatId;
        public string RgCatId
        {
            get { return _rgCatId; }
            set { _rgCatId = value; }
        }

        private string _rgFunId;
        public string RgFunId
        {
            get { return _rgFunId; }
            set { _rgFunId = value; }
        }

        private string _rgEFunPais;
        public string RgEFunPais
        {
            get { return _rgEFunPais; }
            set { _rgEFunPais = value; }
        }

        private string _rgEFunUserT;
        public string RgEFunUserT
        {
            get { return _rgEFunUserT; }
            set { _rgEFunUserT = value; }
        }

        /// <summary>
        /// CTIPODOC and CDOCUMEN keep their upper-case spelling in both field and property, so
        /// rename each pair together.
        /// </summary>
        private string _cTIPODOC;
        public string CTIPODOC
        {
            get { return _cTIPODOC; }
            set { _cTIPODOC = value; }
        }

        private string _rgEFunObs;
        public string RgEFunObs
        {
            get { return _rgEFunObs; }
            set { _rgEFunObs = value; }
        }

        private string _cDOCUMEN;
        public string CDOCUMEN
        {
            get { return _cDOCUMEN; }
            set { _cDOCUMEN = value; }
        }

        private string _rgEFunDir;
        public string RgEFunDir
        {
            get { return _rgEFunDir; }
            set { _rgEFunDir = value; }
        }

        /// <summary>
        /// The third DateTime member. Like the other two, it holds DateTime.MinValue until set.
        /// </summary>
        private DateTime _rgEFunFechaT;
        public DateTime RgEFunFechaT
        {
            get { return _rgEFunFechaT; }
            set { _rgEFunFechaT = value; }
        }

        private string _rgNroCrn;
        public string RgNroCrn
        {
            get { return _rgNroCrn; }
            set { _rgNroCrn = value; }
        }

        private string _rgEFunTel;
        public string RgEFunTel
        {
            get { return _rgEFunTel; }
            set { _rgEFunTel = value; }
        }

        /// <summary>
        /// The last member; like the rest, it is a plain string with no check.
        /// </summary>
        private string _rgEFunTrans;
        public string RgEFunTrans
        {
            get { return _rgEFunTrans; }
            set { _rgEFunTrans = value; }
        }
        #endregion
    }
}
