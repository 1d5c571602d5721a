/*
 * Serves JSON to Kendo grid widgets from in-memory sample data and returns the page view. The read
 * actions build ten products or ten package types and narrow them as needed. ToDataSourceResult
 * then applies the client's paging, sorting and filtering from the bound DataSourceRequest. The
 * POST actions save nothing: they return the posted product with ModelState, so the client sees
 * the bound values and any validation errors. Package types link to products by ProductId, which
 * is the same number as the product's index.
 */
using System.Collections.Generic;
using System.Linq;
using Kendo.Mvc.UI;
using Kendo.Mvc.Extensions;
using Microsoft.AspNetCore.Mvc;
using TelerikAspNetCoreApp3.Models;

namespace TelerikAspNetCoreApp3.Controllers
{
    public class HomeController : Controller
    {
        public IActionResult Index()
        {
            return View();
        }

        public IActionResult Get_ProductTypes([DataSourceRequest]DataSourceRequest request, int parentId)
        {
            var products = Enumerable.Range(1, 10)
                            .Select(i => new ErpProductPackageTypeModel
                            {
                                PackageTypeId = i,
                                Barcode = "Barcode" + i,
                                PackageType = "PackageType" + i,
                                ProductId = i,
                                Quantity = i

                            })
                            .ToList();

            bool isProductType = true; 
            if (isProductType)
            {
                // Keeps only packages whose ProductId equals parentId. Because ProductId equals
                // the index, parentId 4 leaves exactly one package, and any value outside 1 to 10
                // leaves an empty list.
                products= products.Where(package=>package.ProductId== parentId).ToList();
            }
            return Json(products.ToDataSourceResult(request));
        }

        public IActionResult Get_Employees([DataSourceRequest]DataSourceRequest request)
        {
            // GetProducts returns a deferred sequence, so the ten products are built only when
            // ToDataSourceResult enumerates it.
            IEnumerable<ErpProductModel> products = GetProducts();
            
            return Json(products.ToDataSourceResult(request));
        }

        [AcceptVerbs("Post")]
        public IActionResult Update_Employees([DataSourceRequest] DataSourceRequest request, ErpProductModel product)
        {
            // Wraps the single bound product so ToDataSourceResult returns it in the grid's
            // expected result shape, along with any ModelState errors.
            return Json(new[] { product }.ToDataSourceResult(request, ModelState));
        }
        [AcceptVerbs("Post")]
        public IActionResult Create_Employee([DataSourceRequest] DataSourceRequest request, ErpProductModel product)
        {
            return Json(new[] { product }.ToDataSourceResult(request, ModelState));
        }

        [AcceptVerbs("Post")]
        public IActionResult Delete_Employee([DataSourceRequest] DataSourceRequest request, ErpProductModel product)
        {
            return Json(new[] { product }.ToDataSourceResult(request, ModelState));
        }

        // Helper methods

        private static IEnumerable<ErpProductModel> GetProducts()
        {
            return Enumerable.Range(1, 10)
                            .Select(i => new ErpProductModel
                            {
                                ProductId = i,
                                AmountInProduct=i,
                                CategoryId=i,
                                Code= i.ToString(),
                                CountryId=i,
                                MeasureWeightId=i,
                                MinStock=i*20,
                                ShelfLife=i*20,
                                StatusId=i,
                                ShortCode="ShortCode"+i,
                                Title="Some Title"+i,
                                TaxCategoryId=i,
                                PackageTypes=new List<ErpProductPackageTypeModel>
                                {
                                    new ErpProductPackageTypeModel
                                    {
                                        // Each product gets one nested package whose fields repeat
                                        // the product's index. For example, product 3 holds
                                        // package type 3 with quantity 3, which matches what
                                        // Get_ProductTypes returns for parentId 3.
                                        PackageTypeId = i,
                                        Barcode = "Barcode" + i,
                                        PackageType = "PackageType" + i,
                                        ProductId = i,
                                        Quantity = i

                                    }
                                }
                                
                            });
        }
    }
}
