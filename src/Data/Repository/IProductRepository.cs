/*
 * Contract for loading the product catalogue; the result is nullable.
 */
using System.Collections.Generic;
using demo_trade.Data.RemoteData.Entity;

namespace demo_trade.Data.Repository;

public interface IProductRepository
{
    List<Product>? GetProducts();
}
