/*
 * Manufacturer of a product, identified by id and name.
 */
namespace demo_trade.Models;

public class Manufacturer
{
    public int Id { get; set; }
    public string Name { get; set; }
}
