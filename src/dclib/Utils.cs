/*
 * Extracts the text of every PDF page joined by single spaces, and mails an HTML order
 * confirmation whose body is a template file with each {orderID} replaced.
 */
using System.IO;
using System.Linq;
using System.Net.Mail;
using UglyToad.PdfPig;

namespace dclib
{
    public static class pdfUtils
    {
        public static string GetPdfDescriptionText(byte[] pdf)
        {
            using (PdfDocument document = PdfDocument.Open(pdf))
            {
                return string.Join(" ", document.GetPages().Select(page => page.Text));
            }
        }
    }

    public static class EmailUtils
    {
        public static string SendOrderConfirmation(tMember member, int orderID, string path)
        {
            MailMessage message = new MailMessage();
            message.To.Add(member.email);
            message.Subject = "Order " + orderID;
            message.Body = File.ReadAllText(path).Replace("{orderID}", orderID.ToString());
            message.IsBodyHtml = true;
            // A parameterless SmtpClient takes its host and default sender from application
            // configuration; a failed send throws, so the success string is never returned.
            new SmtpClient().Send(message);
            return "Order " + orderID + " mailed";
        }
    }
}
