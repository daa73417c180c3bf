// Stand-in for the message types nested in ControlLibrary2015.ANAF.SPV of the maker's library
// ControlLibrary2015 (which we do not have), written from the program's calls: the JSON answers of
// ANAF's message lists (SPV and e-Factura), read with Newtonsoft.Json.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ControlLibrary2015.ANAF
{
    public static partial class SPV
    {
        /// <summary>
        /// A message list as ANAF returns it:
        /// {"mesaje":[{"data_creare":..,"cif":..,"id_solicitare":..,"detalii":..,"tip":..,"id":..}],
        ///  "serial":..,"cui":..,"titlu":..}.
        /// The date format differs between the SPV list ("dd.MM.yyyy HH:mm:ss") and the e-Factura
        /// list ("yyyyMMddHHmm"); the caller passes the matching IsoDateTimeConverter.
        /// </summary>
        public class MesajeEFactura
        {
            [JsonProperty("mesaje")]
            public List<MesajEFactura> Mesaje { get; set; } = new List<MesajEFactura>();
        }

        /// <summary>One message of a list.</summary>
        public class MesajEFactura
        {
            [JsonProperty("id")]
            public string ID { get; set; }

            [JsonProperty("cif")]
            public string CIF { get; set; }

            [JsonProperty("tip")]
            public string Tip { get; set; }

            [JsonProperty("detalii")]
            public string Detalii { get; set; }

            [JsonProperty("data_creare")]
            public DateTime Data_Creare { get; set; }

            [JsonProperty("id_solicitare")]
            public string ID_solicitare { get; set; }
        }

        /// <summary>An error answer of ANAF's web services: {"eroare":"...","titlu":"..."}.</summary>
        public class EroareSPV
        {
            [JsonProperty("eroare")]
            public string Eroare { get; set; }
        }
    }
}
