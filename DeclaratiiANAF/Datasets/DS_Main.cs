// The program's typed DataSet: the declaratii table (the main grid) and the mesaje_spv table (the
// SPV messages grid), plus an empty "status" table that bs_Status binds to.

using System;
using System.ComponentModel;
using System.Data;

namespace DeclaratiiANAF.Datasets
{
    [Serializable]
    [DesignerCategory("code")]
    [ToolboxItem(true)]
    public partial class DS_Main : DataSet
    {
        /// <summary>
        /// Each typed table is created once in InitClass and exposed read-only through its
        /// property; the same instances sit in the DataSet's Tables collection.
        /// </summary>
        private declaratiiDataTable tabledeclaratii;

        private mesaje_spvDataTable tablemesaje_spv;

        private DataTable tablestatus;

        public DS_Main()
        {
            // BeginInit and EndInit bracket the schema setup as one ISupportInitialize
            // initialization.
            BeginInit();
            InitClass();
            EndInit();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public declaratiiDataTable declaratii
        {
            get { return tabledeclaratii; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public mesaje_spvDataTable mesaje_spv
        {
            get { return tablemesaje_spv; }
        }

        /// <summary>
        /// Only bound to by bs_Status (DataMember "status"); no code reads it and it has no columns.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DataTable status
        {
            get { return tablestatus; }
        }

        private void InitClass()
        {
            // Name, empty prefix and namespace go into the XML schema whenever the DataSet is
            // written out or serialized.
            DataSetName = "DS_Main";
            Prefix = "";
            Namespace = "http://tempuri.org/DS_Main.xsd";
            // With constraints enforced, adding a row whose id already exists in its table throws
            // ConstraintException.
            EnforceConstraints = true;
            // IncludeSchema makes the serialized DataSet carry its full schema along with the
            // data.
            SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            tabledeclaratii = new declaratiiDataTable();
            base.Tables.Add(tabledeclaratii);
            tablemesaje_spv = new mesaje_spvDataTable();
            base.Tables.Add(tablemesaje_spv);
            tablestatus = new DataTable("status");
            base.Tables.Add(tablestatus);
        }

        // ------------------------------------------------------------------------------------
        // declaratii
        // ------------------------------------------------------------------------------------

        [Serializable]
        public partial class declaratiiDataTable : TypedTableBase<declaratiiRow>
        {
            /// <summary>
            /// Column fields are assigned in two places: InitClass sets them when a new table
            /// builds its schema, and InitVars sets them again by name when a clone receives copied
            /// columns.
            /// </summary>
            private DataColumn columnid;
            private DataColumn columnfileType;
            private DataColumn columnan;
            private DataColumn columnluna;
            private DataColumn columncui;
            private DataColumn columnfirma;
            private DataColumn columndeclaratie_tip;
            private DataColumn columndeclaratie_fisier;
            private DataColumn columndeclaratie_fisier_data;
            private DataColumn columnrecipisa_id;
            private DataColumn columnrecipisa_fisier;
            private DataColumn columnrecipisa_data;
            private DataColumn columndeclaratie_stare;
            private DataColumn columnis_valid;
            private DataColumn columnis_signed;
            private DataColumn columnis_online;
            private DataColumn columnis_rectificativa;
            private DataColumn columndeclaratie_online_data;
            private DataColumn columnidM;
            private DataColumn columnintern_id;
            private DataColumn columnimagine;
            private DataColumn columnuse;
            private DataColumn columnworking;
            private DataColumn columnactualizat;

            /// <summary>
            /// The constructor names the table and then builds its columns and constraints between
            /// BeginInit and EndInit.
            /// </summary>
            public declaratiiDataTable()
            {
                TableName = "declaratii";
                BeginInit();
                InitClass();
                EndInit();
            }

            /// <summary>
            /// Accessors exist only for the columns that the typed row reads or writes. The other
            /// columns, such as working, are reached by name, for example dr["working"].
            /// </summary>
            public DataColumn fileTypeColumn { get { return columnfileType; } }
            public DataColumn anColumn { get { return columnan; } }
            public DataColumn lunaColumn { get { return columnluna; } }
            public DataColumn cuiColumn { get { return columncui; } }
            public DataColumn declaratie_tipColumn { get { return columndeclaratie_tip; } }
            public DataColumn declaratie_fisierColumn { get { return columndeclaratie_fisier; } }
            public DataColumn declaratie_fisier_dataColumn { get { return columndeclaratie_fisier_data; } }
            public DataColumn recipisa_idColumn { get { return columnrecipisa_id; } }
            public DataColumn recipisa_fisierColumn { get { return columnrecipisa_fisier; } }
            public DataColumn declaratie_stareColumn { get { return columndeclaratie_stare; } }
            public DataColumn is_signedColumn { get { return columnis_signed; } }
            public DataColumn is_onlineColumn { get { return columnis_online; } }
            public DataColumn is_rectificativaColumn { get { return columnis_rectificativa; } }
            public DataColumn idMColumn { get { return columnidM; } }

            [Browsable(false)]
            public int Count
            {
                // Rows.Count still includes rows in the Deleted state until AcceptChanges removes
                // them.
                get { return Rows.Count; }
            }

            public override DataTable Clone()
            {
                // base.Clone creates the new table through CreateInstance. InitVars then re-reads
                // the column fields by name so that the clone's typed accessors use the clone's
                // own columns instead of this table's.
                declaratiiDataTable cln = (declaratiiDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                // Lets DataTable.Clone and Copy create this typed class rather than a plain
                // DataTable.
                return new declaratiiDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                // Rows this table builds, through NewRow or Load, come out as declaratiiRow.
                return new declaratiiRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(declaratiiRow);
            }

            internal void InitVars()
            {
                // Columns are looked up by name; a name that is not in Columns leaves its field
                // null.
                columnid = Columns["id"];
                columnfileType = Columns["fileType"];
                columnan = Columns["an"];
                columnluna = Columns["luna"];
                columncui = Columns["cui"];
                columnfirma = Columns["firma"];
                columndeclaratie_tip = Columns["declaratie_tip"];
                columndeclaratie_fisier = Columns["declaratie_fisier"];
                columndeclaratie_fisier_data = Columns["declaratie_fisier_data"];
                columnrecipisa_id = Columns["recipisa_id"];
                columnrecipisa_fisier = Columns["recipisa_fisier"];
                columnrecipisa_data = Columns["recipisa_data"];
                columndeclaratie_stare = Columns["declaratie_stare"];
                columnis_valid = Columns["is_valid"];
                columnis_signed = Columns["is_signed"];
                columnis_online = Columns["is_online"];
                columnis_rectificativa = Columns["is_rectificativa"];
                columndeclaratie_online_data = Columns["declaratie_online_data"];
                columnidM = Columns["idM"];
                columnintern_id = Columns["intern_id"];
                columnimagine = Columns["imagine"];
                columnuse = Columns["use"];
                columnworking = Columns["working"];
                columnactualizat = Columns["actualizat"];
            }

            private DataColumn AddColumn(string name, Type type)
            {
                // Every column here is element-mapped, has the given type and accepts DBNull.
                // Defaults are set afterwards where needed.
                DataColumn column = new DataColumn(name, type, null, MappingType.Element);
                column.AllowDBNull = true;
                Columns.Add(column);
                return column;
            }

            private void InitClass()
            {
                // The program gives new rows negative ids itself, so the key is not AutoIncrement.
                columnid = AddColumn("id", typeof(int));
                columnfileType = AddColumn("fileType", typeof(string));
                columnan = AddColumn("an", typeof(string));
                columnluna = AddColumn("luna", typeof(string));
                columncui = AddColumn("cui", typeof(string));
                columnfirma = AddColumn("firma", typeof(string));
                columndeclaratie_tip = AddColumn("declaratie_tip", typeof(string));
                columndeclaratie_fisier = AddColumn("declaratie_fisier", typeof(string));
                // The three DateTime columns (file date, receipt date, online date) hold DBNull
                // until set, and the row getters turn that into DateTime.MinValue.
                columndeclaratie_fisier_data = AddColumn("declaratie_fisier_data", typeof(DateTime));
                columnrecipisa_id = AddColumn("recipisa_id", typeof(string));
                columnrecipisa_fisier = AddColumn("recipisa_fisier", typeof(string));
                columnrecipisa_data = AddColumn("recipisa_data", typeof(DateTime));
                columndeclaratie_stare = AddColumn("declaratie_stare", typeof(string));
                // is_valid, is_signed and is_online are short 0/1 values. Form_MAIN tests them
                // with ParseBoolObject and writes 1 or 0 into them.
                columnis_valid = AddColumn("is_valid", typeof(short));
                columnis_signed = AddColumn("is_signed", typeof(short));
                columnis_online = AddColumn("is_online", typeof(short));
                // Bool, ca grila Mono sa deseneze bifa "R"; in baza de date ramane SMALLINT 0/1.
                columnis_rectificativa = AddColumn("is_rectificativa", typeof(bool));
                columndeclaratie_online_data = AddColumn("declaratie_online_data", typeof(DateTime));
                // idM is kept as text, and its getter returns null for DBNull.
                columnidM = AddColumn("idM", typeof(string));
                columnintern_id = AddColumn("intern_id", typeof(string));
                // Holds a System.Drawing.Image (the grid's status icon); object keeps the schema
                // serializable.
                columnimagine = AddColumn("imagine", typeof(object));
                // Mono's grid cannot paint a DBNull image: a row whose file type has no icon (zip,
                // xdp) keeps this one.
                columnimagine.DefaultValue = DeclaratiiANAF.Classes.@global.bmp_Xml;
                // use, working and actualizat start as false on new rows that get no value for
                // them. Form_MAIN sets working while a command handles a row, and skips rows that
                // have it set.
                columnuse = AddColumn("use", typeof(bool));
                columnuse.DefaultValue = false;
                columnworking = AddColumn("working", typeof(bool));
                columnworking.DefaultValue = false;
                columnactualizat = AddColumn("actualizat", typeof(bool));
                columnactualizat.DefaultValue = false;

                // The third argument makes id the primary key, which also turns off AllowDBNull
                // for it despite AddColumn. Every row therefore needs a distinct, non-null id.
                Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { columnid }, true));
                columnid.Unique = true;
            }
        }

        public partial class declaratiiRow : DataRow
        {
            /// <summary>
            /// The owning table, cast once in the constructor so that each accessor reaches the
            /// typed column properties directly.
            /// </summary>
            private declaratiiDataTable tabledeclaratii;

            internal declaratiiRow(DataRowBuilder rb)
                : base(rb)
            {
                tabledeclaratii = (declaratiiDataTable)Table;
            }

            // Getters do not throw on DBNull: strings give null, numbers 0, dates DateTime.MinValue.

            public string fileType
            {
                get { return GetString(tabledeclaratii.fileTypeColumn); }
                set { this[tabledeclaratii.fileTypeColumn] = value; }
            }

            public string an
            {
                get { return GetString(tabledeclaratii.anColumn); }
                set { this[tabledeclaratii.anColumn] = value; }
            }

            public string luna
            {
                get { return GetString(tabledeclaratii.lunaColumn); }
                set { this[tabledeclaratii.lunaColumn] = value; }
            }

            public string cui
            {
                get { return GetString(tabledeclaratii.cuiColumn); }
                set { this[tabledeclaratii.cuiColumn] = value; }
            }

            public string declaratie_tip
            {
                get { return GetString(tabledeclaratii.declaratie_tipColumn); }
                set { this[tabledeclaratii.declaratie_tipColumn] = value; }
            }

            public string declaratie_fisier
            {
                get { return GetString(tabledeclaratii.declaratie_fisierColumn); }
                set { this[tabledeclaratii.declaratie_fisierColumn] = value; }
            }

            public DateTime declaratie_fisier_data
            {
                // A DBNull date reads as DateTime.MinValue, so through this property an unset date
                // cannot be told apart from MinValue.
                get { return GetDate(tabledeclaratii.declaratie_fisier_dataColumn); }
                set { this[tabledeclaratii.declaratie_fisier_dataColumn] = value; }
            }

            public string recipisa_id
            {
                get { return GetString(tabledeclaratii.recipisa_idColumn); }
                set { this[tabledeclaratii.recipisa_idColumn] = value; }
            }

            public string recipisa_fisier
            {
                get { return GetString(tabledeclaratii.recipisa_fisierColumn); }
                set { this[tabledeclaratii.recipisa_fisierColumn] = value; }
            }

            public string declaratie_stare
            {
                get { return GetString(tabledeclaratii.declaratie_stareColumn); }
                set { this[tabledeclaratii.declaratie_stareColumn] = value; }
            }

            public short is_signed
            {
                // Values pass through Convert.ToInt16, so a stored 0 or 1 comes back as is and
                // DBNull comes back as 0.
                get { return GetShort(tabledeclaratii.is_signedColumn); }
                set { this[tabledeclaratii.is_signedColumn] = value; }
            }

            public short is_online
            {
                get { return GetShort(tabledeclaratii.is_onlineColumn); }
                set { this[tabledeclaratii.is_onlineColumn] = value; }
            }

            public short is_rectificativa
            {
                // The column underneath is bool, so Convert.ToInt16 turns true into 1 and false
                // into 0. The property keeps the short type of the database field.
                get { return GetShort(tabledeclaratii.is_rectificativaColumn); }
                set { this[tabledeclaratii.is_rectificativaColumn] = value; }
            }

            public string idM
            {
                get { return GetString(tabledeclaratii.idMColumn); }
                set { this[tabledeclaratii.idMColumn] = value; }
            }

            private string GetString(DataColumn column)
            {
                // The cast is direct: the column is typed string, so any non-null value it holds
                // is a string.
                return IsNull(column) ? null : (string)this[column];
            }

            private short GetShort(DataColumn column)
            {
                return IsNull(column) ? (short)0 : Convert.ToInt16(this[column]);
            }

            private DateTime GetDate(DataColumn column)
            {
                return IsNull(column) ? DateTime.MinValue : (DateTime)this[column];
            }
        }

        // ------------------------------------------------------------------------------------
        // mesaje_spv
        // ------------------------------------------------------------------------------------

        [Serializable]
        public partial class mesaje_spvDataTable : TypedTableBase<mesaje_spvRow>
        {
            /// <summary>
            /// Same pattern as declaratii: InitClass sets these fields for a new table, and
            /// InitVars re-reads them by name for a clone.
            /// </summary>
            private DataColumn columnid;
            private DataColumn columncui;
            private DataColumn columntip;
            private DataColumn columndetalii;
            private DataColumn columndata_creare;
            private DataColumn columnid_solicitare;
            private DataColumn columnfirma;
            private DataColumn columnfisier;
            private DataColumn columnis_ef;
            private DataColumn columnimagine;

            public mesaje_spvDataTable()
            {
                TableName = "mesaje_spv";
                BeginInit();
                InitClass();
                EndInit();
            }

            [Browsable(false)]
            public int Count
            {
                // Counts rows in the Deleted state too. RefreshDateSPV reads this value to decide
                // whether to load messages from the database first.
                get { return Rows.Count; }
            }

            public override DataTable Clone()
            {
                mesaje_spvDataTable cln = (mesaje_spvDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new mesaje_spvDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new mesaje_spvRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(mesaje_spvRow);
            }

            internal void InitVars()
            {
                columnid = Columns["id"];
                columncui = Columns["cui"];
                columntip = Columns["tip"];
                columndetalii = Columns["detalii"];
                columndata_creare = Columns["data_creare"];
                columnid_solicitare = Columns["id_solicitare"];
                columnfirma = Columns["firma"];
                columnfisier = Columns["fisier"];
                columnis_ef = Columns["is_ef"];
                columnimagine = Columns["imagine"];
            }

            private DataColumn AddColumn(string name, Type type)
            {
                DataColumn column = new DataColumn(name, type, null, MappingType.Element);
                column.AllowDBNull = true;
                Columns.Add(column);
                return column;
            }

            private void InitClass()
            {
                // DataTable.Load matches reader columns to these by name without regard to case,
                // so Firebird's upper-case names (ID, CUI, ...) land in these columns.
                columnid = AddColumn("id", typeof(string));
                // Unlike declaratii, the id here is text. Ordering ids numerically therefore needs
                // the length-first sort that CompleteazaFiltreSPV uses.
                columncui = AddColumn("cui", typeof(string));
                columntip = AddColumn("tip", typeof(string));
                columndetalii = AddColumn("detalii", typeof(string));
                // data_creare is a DateTime; the SPV date filter works on the first ten characters
                // of its string form.
                columndata_creare = AddColumn("data_creare", typeof(DateTime));
                columnid_solicitare = AddColumn("id_solicitare", typeof(string));
                columnfirma = AddColumn("firma", typeof(string));
                columnfisier = AddColumn("fisier", typeof(string));
                columnis_ef = AddColumn("is_ef", typeof(short));
                // Holds a System.Drawing.Image (red or normal PDF icon). Rows just read from the
                // database show the red icon until GetMesajeSPVFromDataBase picks theirs: Mono's
                // grid cannot paint a DBNull image.
                columnimagine = AddColumn("imagine", typeof(object));
                columnimagine.DefaultValue = DeclaratiiANAF.Classes.@global.bmp_PdfRed;

                // The id is the primary key, so it rejects DBNull, and a load with a repeated id
                // throws.
                Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { columnid }, true));
                columnid.Unique = true;
            }
        }

        public partial class mesaje_spvRow : DataRow
        {
            /// <summary>
            /// Carries no typed accessors; code reads this table's values by column name, for
            /// example dr["cui"].
            /// </summary>
            internal mesaje_spvRow(DataRowBuilder rb)
                : base(rb)
            {
            }
        }
    }
}
