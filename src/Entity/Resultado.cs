/*
 * Shapes for reading service replies with XmlSerializer: RetornoTnix nests Tnix, which holds one
 * status record with key, delivery date, receiver and file path. FormasPagamentoRes reads a
 * formasPagamento root into a formaPagamento list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IntegracaoFenvenor.Entity
{
    public class RetornoTnix
    {
        public Tnix tnix { get; set; }

    }

    public class Tnix
    {
        public StatusOcorrenciaResposta statusOcorrenciaResposta { get; set; }
    }

    public class StatusOcorrenciaResposta
    {
        public string chave { get; set; }
        public string DataEntrega { get; set; }

        public string Recebedor { get; set; }

        public string PathFile { get; set; }

    }

    [XmlRoot(ElementName = "formasPagamento")]
    public class FormasPagamentoRes
    {
        [XmlElement(ElementName = "formaPagamento")]
        public List<formaPagamento> formaPagamento { get; set; }
    }
}
