/*
 * Maps two databases for LINQ to SQL: a market context with catalog items, purchases and purchase
 * lines, and a separate context holding member emails. Both get their connection from Connect, so
 * the provider and database are chosen by configuration. No association attributes link the
 * classes, so purchases reach members only through MemberID and queries must join by hand.
 */
using System;
using System.Configuration;
using System.Data.Common;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace dclib
{
    public class dcMarketDataContext : DataContext
    {
        public dcMarketDataContext() : base(Connect("dcMarket")) { }

        /// <summary>
        /// Returns an unopened connection, which DataContext opens when a query runs. An unknown
        /// name leaves settings null, so the next line throws NullReferenceException.
        /// </summary>
        internal static DbConnection Connect(string name)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
            DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
            connection.ConnectionString = settings.ConnectionString;
            return connection;
        }

        public Table<Item> Items { get { return GetTable<Item>(); } }
        public Table<Purchasing> Purchasings { get { return GetTable<Purchasing>(); } }
        public Table<PurchasingItem> PurchasingItems { get { return GetTable<PurchasingItem>(); } }
    }

    [Table]
    public class Item
    {
        [Column(IsPrimaryKey = true)] public int Id;
        [Column] public string CatalogNo;
        [Column(DbType = "NVarChar(400)")] public string Description;
        [Column] public string LangCC;
        [Column] public byte[] PrintCatalog;
    }

    [Table]
    public class Purchasing
    {
        [Column(IsPrimaryKey = true)] public int? Id;
        [Column] public DateTime PurcasheDate;
        [Column] public int MemberID;
    }

    [Table]
    public class PurchasingItem
    {
        /// <summary>
        /// Together with Id this forms a composite key, so a given item appears at most once per
        /// purchase.
        /// </summary>
        [Column(IsPrimaryKey = true)] public int? PurchId;
        [Column(IsPrimaryKey = true)] public int Id;
        [Column] public int Quintity;
    }

    public class dcMisDataContext : DataContext
    {
        public dcMisDataContext() : base(dcMarketDataContext.Connect("dcMis")) { }

        public Table<tMember> tMembers { get { return GetTable<tMember>(); } }
    }

    [Table]
    public class tMember
    {
        [Column(IsPrimaryKey = true)] public int member_id;
        [Column] public string email;
    }
}
