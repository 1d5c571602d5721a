/*
 * One package row of a product, linked to its parent by ProductId.
 */
namespace TelerikAspNetCoreApp3.Models
{
    public class ErpProductPackageTypeModel
    {
        public int PackageTypeId { get; set; }
        public string Barcode { get; set; }
        public string PackageType { get; set; }
        public int ProductId { get; set; }
        public int Quantity { get; set; }
    }
}
