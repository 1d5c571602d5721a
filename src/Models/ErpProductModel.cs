/*
 * A product record that is bound from the grid's form posts and returned as JSON; its integer ids
 * point at related lookups, and PackageTypes holds the child package rows keyed by ProductId.
 */
namespace TelerikAspNetCoreApp3.Models
{
    public class ErpProductModel
    {
        public int ProductId { get; set; }
        public int AmountInProduct { get; set; }
        public int CategoryId { get; set; }
        public string Code { get; set; }
        public int CountryId { get; set; }
        public int MeasureWeightId { get; set; }
        public int MinStock { get; set; }
        public int ShelfLife { get; set; }
        public int StatusId { get; set; }
        public string ShortCode { get; set; }
        public string Title { get; set; }
        public int TaxCategoryId { get; set; }
        public List<ErpProductPackageTypeModel> PackageTypes { get; set; }
    }
}
