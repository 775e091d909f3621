/*
 * Plain data shapes: an order request carrying cart lines with mId and token, and an error that
 * GetJson serializes with Json.NET as {"message": ...}.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace dclib
{
    public class mOrderToAdd
    {
        public List<PurchasingItem> cartData;
        public string mId;
        public string token;
    }

    public class mError
    {
        public string message;

        public mError(string message)
        {
            this.message = message;
        }

        public string GetJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
