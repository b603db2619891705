/*
 * Maps product entities from the repository into ProductPresenter objects for display, filling in
 * defaults for missing cost, manufacturer and image.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using demo_trade.Data.Repository;
using demo_trade.Models;
using demo_trade.UI.Presenters;
using demo_trade.Utils;

namespace demo_trade.Domain;

public class GuestProductUseCase
{
    private IProductRepository _productRepository;
        
    public GuestProductUseCase(IProductRepository productRepository)
    {
        _productRepository = productRepository;
    }

    /// <summary>
    /// A null Productcost becomes 0, and a missing manufacturer becomes id 0 with a null name. A
    /// null or empty Imagename yields BASE_URL + "/default.png", while Imagename "a.jpg" gives
    /// BASE_URL + "/a.jpg".
    /// </summary>
    public List<ProductPresenter> GetProducts() =>
        _productRepository.GetProducts().Select(it => new ProductPresenter()
        {
            ArticleNumber = it.Productarticlenumber,
            Description = it.Productdescription,
            Name = it.Productname,
            Cost = it.Productcost == null ? decimal.Zero : it.Productcost.Value,
            DiscountAmount = it.Productdiscountamount,
            ProductMaxDiscount = it.Productmaxdiscount,
            QuantityInStock = it.Productquantityinstock,
            Manufacturer = new Manufacturer()
            {
                Id = it.Manufacturer?.ManufacturerId ?? 0,
                Name = it.Manufacturer?.ManufacturerName
            },
            Image = !string.IsNullOrEmpty(it.Imagename) ? ImageHelper.BASE_URL + "/" + it.Imagename : ImageHelper.BASE_URL + "/default.png"
        }).ToList();
}
