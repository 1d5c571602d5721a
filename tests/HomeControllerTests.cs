/*
 * Runs the app in memory through a shared WebApplicationFactory, posts form-encoded requests to
 * the Home actions, and checks the Data, Total and Errors fields of the JSON envelope.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

public class HomeControllerTests(WebApplicationFactory<Program> factory) : IClassFixture<WebApplicationFactory<Program>>
{
    // Posts form fields the way the grid's "aspnetmvc-ajax" data source does.
    async Task<JsonElement> Post(string action, string form)
    {
        var content = new StringContent(form, null, "application/x-www-form-urlencoded");
        // The relative URL resolves against the in-memory server, and the body is parsed whatever
        // the status code is.
        var response = await factory.CreateClient().PostAsync("/Home/" + action, content);
        return await response.Content.ReadFromJsonAsync<JsonElement>();
    }

    /// <summary>
    /// Keeps the rows in their order, so the assertions check both which rows came back and how
    /// they were sorted.
    /// </summary>
    static int[] Ids(JsonElement result) =>
        result.GetProperty("Data").EnumerateArray().Select(row => row.GetProperty("ProductId").GetInt32()).ToArray();

    [Fact]
    public async Task Get_Employees_sorts_then_pages()
    {
        // A tilde separates the sort fields; of the 10 rows, page 2 of size 3 holds sorted rows 4
        // to 6.
        var result = await Post("Get_Employees", "sort=Title-desc~ProductId-asc&page=2&pageSize=3");
        Assert.Equal(new[] { 6, 5, 4 }, Ids(result));
        Assert.Equal(10, result.GetProperty("Total").GetInt32());
    }

    [Fact]
    public async Task Get_ProductTypes_keeps_the_parents_rows()
    {
        var result = await Post("Get_ProductTypes", "parentId=3");
        Assert.Equal("Barcode3", result.GetProperty("Data")[0].GetProperty("Barcode").GetString());
        Assert.Equal(1, result.GetProperty("Total").GetInt32());
        // A parent that has no package rows gives a total of zero.
        Assert.Equal(0, (await Post("Get_ProductTypes", "parentId=11")).GetProperty("Total").GetInt32());
    }

    [Fact]
    public async Task Edits_echo_the_record_and_report_binding_errors()
    {
        // "abc" cannot bind to the int MinStock, so an error is expected under that property name.
        var errors = (await Post("Update_Employees", "ProductId=2&MinStock=abc")).GetProperty("Errors");
        Assert.Contains("abc", errors.GetProperty("MinStock").GetProperty("errors")[0].GetString());
        Assert.Equal("New", (await Post("Create_Employee", "Title=New")).GetProperty("Data")[0].GetProperty("Title").GetString());
        var deleted = await Post("Delete_Employee", "ProductId=4");
        Assert.Equal(new[] { 4 }, Ids(deleted));
        Assert.Equal(JsonValueKind.Null, deleted.GetProperty("Errors").ValueKind);
    }

    [Fact]
    public async Task Index_serves_the_grid_page()
    {
        var page = await factory.CreateClient().GetStringAsync("/");
        Assert.Contains("kendoGrid", page);
    }
}
