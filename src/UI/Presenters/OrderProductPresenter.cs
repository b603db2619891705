/*
 * Product line in a client's order: a copy of a product presenter plus the ordered count.
 */
using demo_trade.Data.RemoteData.Entity;
using demo_trade.Models;

namespace demo_trade.UI.Presenters
{
    public class OrderProductPresenter: ProductPresenter
    {
        public int ProductCount { get; set; }
        /// <summary>
        /// Copies every settable property but not the cached image task, so this copy starts its
        /// own picture load on first ImageBitmap access.
        /// </summary>
        public OrderProductPresenter(ProductPresenter productPresenter, int count)
        {
            ArticleNumber = productPresenter.ArticleNumber;
            ProductCount = count;
            ProductMaxDiscount = productPresenter.ProductMaxDiscount;
            QuantityInStock = productPresenter.QuantityInStock;
            Manufacturer = productPresenter.Manufacturer;
            Description = productPresenter.Description;
            Name = productPresenter.Name;
            Cost = productPresenter.Cost;
            DiscountAmount = productPresenter.DiscountAmount;
            Image = productPresenter.Image;
        }

    }
}
