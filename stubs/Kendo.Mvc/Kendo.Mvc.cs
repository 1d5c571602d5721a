// Stand-in for Kendo.Mvc (Telerik UI for ASP.NET Core), not served here: only what HomeController
// calls. It sorts and pages; no filtering, grouping or aggregates, which no grid here turns on.
using System.Collections;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Kendo.Mvc.UI;

namespace Kendo.Mvc.UI
{
    public class DataSourceRequestAttribute : Attribute { }

    // MVC's own binding fills these from the posted page, pageSize and sort ("Title-asc~MinStock-desc").
    public class DataSourceRequest
    {
        public int Page { get; set; }
        public int PageSize { get; set; }
        public string Sort { get; set; }
    }

    public class DataSourceResult
    {
        public IEnumerable Data { get; set; }
        public int Total { get; set; }
        public object Errors { get; set; }
    }
}

namespace Kendo.Mvc.Extensions
{
    public static class QueryableExtensions
    {
        public static DataSourceResult ToDataSourceResult(this IEnumerable data, DataSourceRequest request, ModelStateDictionary modelState = null)
        {
            var rows = data.Cast<object>();
            // OrderBy is stable, so sorting by the last field first leaves the first field leading.
            foreach (var sort in Enumerable.Reverse((request.Sort ?? "").Split('~', StringSplitOptions.RemoveEmptyEntries)))
            {
                var parts = sort.Split('-');
                Func<object, object> key = row => row.GetType().GetProperty(parts[0]).GetValue(row);
                rows = parts[1] == "desc" ? rows.OrderByDescending(key) : rows.OrderBy(key);
            }
            var all = rows.ToList();
            var result = new DataSourceResult { Total = all.Count, Data = all };
            if (request.PageSize > 0)
                result.Data = all.Skip((request.Page - 1) * request.PageSize).Take(request.PageSize).ToList();
            if (modelState is { IsValid: false })
                result.Errors = modelState.Where(field => field.Value.Errors.Count > 0).ToDictionary(
                    field => field.Key, field => new { errors = field.Value.Errors.Select(error => error.ErrorMessage) });
            return result;
        }
    }
}
