/*
 * Builds a printable order ticket as a PDF file: a header with order number, dates, pickup point
 * and sum, an optional client line, one line per product, and a freshly drawn pickup code in bold.
 * GeneratePDF draws the code itself, so OrderCode only has a value after it runs and changes on
 * every call.
 */
using demo_trade.UI.Presenters;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace demo_trade.Models;

public class Ticket
{
    public int OrderID { get; set; }
    public string? ClientName { get; set; } = null;
    public string PickupPointName { get; set; }
    public decimal OrderSumCost { get; set; }
    public DateOnly OrderDate { get; set; }
    public DateOnly OrderDelivery { get; set; }
    public List<OrderProductPresenter> Products { get; set; }
    public int OrderCode { get; set; }


    public void GeneratePDF(string path)
    {
        using (Document document = new Document())
        {
            // FileMode.Create overwrites any existing file at path.
            PdfWriter.GetInstance(document, new FileStream(path, FileMode.Create));
            document.Open();
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            // The font is read from a fixed Windows font path with Identity-H encoding, which lets
            // the Cyrillic header text be written; it is not embedded in the PDF.
            var baseFont = BaseFont.CreateFont(@"C:\Windows\Fonts\arial.ttf", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
            var fontBase = new Font(baseFont, 12, Font.NORMAL);
            var fontBold = new Font(baseFont, 12, Font.BOLD);
            var head = new Paragraph($"Order №{OrderID} Create {OrderDate} Data delivery {OrderDelivery}\nПункт выдачи: {PickupPointName}\nСумма заказа: {OrderSumCost}", fontBase);
            // A null client name gets no client line.
            if (ClientName != null)
                head.Add(new Chunk($"\nClient name: {ClientName}", fontBase));
            document.Add(head);
            foreach (var product in Products)
            {
                document.Add(new Phrase($"Article: {product.ArticleNumber}, Name: {product.Name}, Count: {product.ProductCount}\n", fontBase));
            }
            GenerateCode();
            document.Add(new Paragraph($"Code: {OrderCode}", fontBold));
            document.Close();
        }
    }

    private void GenerateCode()
    {
        // GetInt32's upper bound is exclusive, so codes run from 100 to 998.
        OrderCode = RandomNumberGenerator.GetInt32(100, 999);
    }
}
