using System.Xml;

namespace SelteTia.QuickBooks
{
    /// <summary>
    /// Lists of the company file that no other class keeps.
    /// </summary>
    public class QBGeneral
    {
        /// <summary>
        /// Adds the payment method name; true when it was added.
        /// </summary>
        public bool AddPaymentMethod(string name)
        {
            XmlElement paymentMethodAddRq = QBConnection.CreateRequest("PaymentMethodAddRq");
            XmlElement paymentMethodAdd = paymentMethodAddRq.OwnerDocument.CreateElement("PaymentMethodAdd");
            paymentMethodAddRq.AppendChild(paymentMethodAdd);
            QBConnection.AddElement(paymentMethodAdd, "Name", Common.Truncate(name, 31));

            int statusCode;
            string statusMessage;
            XmlNode res = QBConnection.SendRequest(paymentMethodAddRq, "PaymentMethodAddRs", out statusCode, out statusMessage);
            return res != null && statusCode == 0;
        }
    }
}
