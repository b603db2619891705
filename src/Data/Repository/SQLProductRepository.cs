/*
 * Reads products by article number and marks them for removal or update on a context the
 * repository owns. Removals and updates reach the database only when Save is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using demo_trade.Data.RemoteData.Entity;
using Microsoft.EntityFrameworkCore;

namespace demo_trade.Data.Repository;

public class SQLProductRepository : IProductRepository
{
    private TradeContext _tradeContext;
        
    public SQLProductRepository()
    {
        _tradeContext = new TradeContext();
    }

    public void Dispose()
    {
        _tradeContext.Dispose();
        GC.SuppressFinalize(this);
    }

    public Product? GetProductByArticleNumber(string articleNumber)
    {
        return _tradeContext.Products.Where(it => articleNumber == it.Productarticlenumber).FirstOrDefault();
    }

    public List<Product>? GetProducts()
    {
        // Manufacturer is eager-loaded because GuestProductUseCase reads its id and name.
        return _tradeContext.Products
            .Include(product => product.Manufacturer)
            .ToList();
    }

    public bool RemoveProductByArticleNumber(string articleNumber)
    {
        var product = GetProductByArticleNumber(articleNumber);
        if (product != null)
        {
            // This only marks the entity as deleted, so Save must follow for the row to be
            // removed.
            _tradeContext.Products.Remove(product);
            return true;
        }

        return false;
    }

    public void Save()
    {
        _tradeContext.SaveChanges();
    }

    public Product? UpdateProductByArticleNumber(Product product)
    {
        // Attaches the product if it is untracked and flags all its properties as modified, so
        // Save writes every column.
        _tradeContext.Entry(product).State = EntityState.Modified;
        return product;
    }
}
