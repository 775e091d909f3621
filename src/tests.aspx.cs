/*
 * A test page whose load runs only ScanPDF_Description, which writes the HTML-encoded catalog
 * number and the text pulled from the print-catalog PDF for each item whose Description is two
 * characters long. The other methods are not called from the page load. copyDescToLangCC copies
 * those two-character descriptions into LangCC and saves them. SendOrderEmailTest sends a
 * confirmation for a fixed member and order. test decodes a base64 JSON payload into an order and
 * inserts it with its items inside one transaction. Each method builds its own data context.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using System.Text;

using dclib;
using Newtonsoft.Json;

public partial class tests : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        ScanPDF_Description();
    }

    protected void ScanPDF_Description()
    {
        int count = 0;
        dcMarketDataContext db = new dcMarketDataContext();

        // ToList runs the filter once, so the loop works over an in-memory list of items whose
        // Description is exactly two characters.
        List<Item> items = db.Items.Where(st => st.Description.Length == 2).ToList();

        string pdfDesc;
        foreach (Item it in items)
        {
            try
            {
                // Items without PDF bytes are skipped, and an exception for one item is swallowed
                // so the loop goes on to the next.
                if (it.PrintCatalog != null && it.PrintCatalog.Length > 0)
                {
                    pdfDesc = pdfUtils.GetPdfDescriptionText(it.PrintCatalog);
                    Response.Write("<br/><br/><br/>" + "--------------------------------------------------");
                    Response.Write("<br/>" + "<b>" + HttpUtility.HtmlEncode(it.CatalogNo) + "</b>");
                    Response.Write("<br/>" + HttpUtility.HtmlEncode(pdfDesc));

                    count++;
                }
            }
            catch
            {
            }
        }
    }
    protected void copyDescToLangCC()
    {
        dcMarketDataContext db = new dcMarketDataContext();

        List<Item> items = db.Items.Where(st => st.Description.Length == 2).ToList();

        foreach (Item it in items)
        {
            try
            {
                if (it.Description.Length == 2)
                {
                    it.LangCC = it.Description;
                    Response.Write("<br/>it.LangCC=" + HttpUtility.HtmlEncode(it.LangCC));
                }
            }
            catch
            {

            }
        }


        // The LangCC changes tracked on every matched item are written in one batch after the
        // loop.
        db.SubmitChanges();
    }

    protected void SendOrderEmailTest()
    {
        dcMarketDataContext db = new dcMarketDataContext();
        dcMisDataContext mymis = new dcMisDataContext();

        int memberID = 31;
        var user = mymis.tMembers.First(u => u.member_id == memberID);

        int orderID = 933;

        // The template's virtual path is mapped to a physical file, and the returned status string
        // is written to the response as is.
        string status = EmailUtils.SendOrderConfirmation(user, orderID, Server.MapPath("~/email/OrderConfirm.html"));
        Response.Write(status);

    }
    protected void test()
    {
        string data = "eyJjYXJ0RGF0YSI6W3siSWQiOjkwMCwiUXVpbnRpdHkiOjF9LHsiSWQiOjEzMzEsIlF1aW50aXR5IjoxfV0sIm1JZCI6MSwidG9rZW4iOjEyMzQ1fQ==";

        // The payload is base64 text of UTF-8 JSON, and the decoded JSON is echoed before it is
        // parsed.
        var bytes = System.Convert.FromBase64String(data);
        var dataParams = Encoding.UTF8.GetString(bytes);

        Response.Write(dataParams);

        try
        {
            dcMarketDataContext db = new dcMarketDataContext();
            //Get Next OrderID
            var maxID = db.Purchasings.Max(u => u.Id);
            maxID++;
            // The next Id is the current maximum plus one, so a maximum of 932 gives 933.
            int nextOrderID = maxID != null ? (int)maxID : 0;

            mOrderToAdd model = JsonConvert.DeserializeObject<mOrderToAdd>(dataParams);
            int memberID = Convert.ToInt32(model.mId);
            var token = model.token;

            //Insert Order
            Purchasing po = new Purchasing();
            po.PurcasheDate = DateTime.Now;
            po.MemberID = memberID;
            po.Id = nextOrderID;
            db.Connection.Open();
            // Assigning the transaction to the context puts both SubmitChanges calls inside it. If
            // tx is disposed at scope end without Commit, the work is rolled back.
            using var tx = db.Transaction = db.Connection.BeginTransaction();
            db.Purchasings.InsertOnSubmit(po);
            // The order header is inserted first, because the items below reference po.Id.
            db.SubmitChanges();

            //Insert Order Items
            var cartItem = model.cartData;
            foreach (PurchasingItem i in cartItem)
            {
                // Each cart item takes the new order's Id as its PurchId.
                i.PurchId = po.Id;
                db.PurchasingItems.InsertOnSubmit(i);
            }

            db.SubmitChanges();
            tx.Commit();

            string retVal = po.Id.ToString();
        }
        catch (Exception ex)
        {
            // Any failure in decoding, parsing or inserting is reported as mError JSON built from
            // the exception message.
            mError err = new mError(ex.Message);
            Response.Write(err.GetJson());
        }
    }
}
