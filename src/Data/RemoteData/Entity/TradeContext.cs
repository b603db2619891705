/*
 * Maps the shop's entities to PostgreSQL through Entity Framework Core, and every new instance
 * connects with the fixed connection string below. OnModelCreating first sets the keys and
 * relationships, then lowercases the table and column names of every entity type in the model. The
 * tests open their own short-lived contexts through this class to read back what the view models
 * saved.
 */
using Microsoft.EntityFrameworkCore;

namespace demo_trade.Data.RemoteData.Entity;

/// <summary>
/// The shop's PostgreSQL database on this machine; db/schema.sql creates it with lower-case table
/// and column names.
/// </summary>
public partial class TradeContext : DbContext
{
    public virtual DbSet<Order> Orders { get; set; }

    public virtual DbSet<PickupPoint> PickupPoints { get; set; }

    public virtual DbSet<Product> Products { get; set; }

    public virtual DbSet<User> Users { get; set; }

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        => optionsBuilder.UseNpgsql("Host=localhost;Database=demo_trade;Username=postgres;Password=postgres");

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Neither Productarticlenumber nor UnitId follows EF's Id or TypeId key convention, so
        // both keys must be named explicitly.
        modelBuilder.Entity<Product>().HasKey(e => e.Productarticlenumber);
        modelBuilder.Entity<Productunit>().HasKey(e => e.UnitId);
        modelBuilder.Entity<Order>().HasOne(d => d.OrderpickuppointNavigation).WithMany(p => p.Orders)
            .HasForeignKey(d => d.Orderpickuppoint);
        modelBuilder.Entity<Orderproduct>(entity =>
        {
            // The composite key allows one row per product per order, so an article can't be
            // listed twice in one order.
            entity.HasKey(e => new { e.Orderid, e.Productarticlenumber });
            entity.HasOne(d => d.Order).WithMany(p => p.Orderproducts).HasForeignKey(d => d.Orderid);
            entity.HasOne(d => d.ProductarticlenumberNavigation).WithMany(p => p.Orderproducts)
                .HasForeignKey(d => d.Productarticlenumber);
        });
        modelBuilder.Entity<User>().HasOne(d => d.UserroleNavigation).WithMany(p => p.Users)
            .HasForeignKey(d => d.Userrole);

        // This loop must stay after the mappings above so it covers every registered entity type;
        // for example, the Orders table becomes orders and the OrderSumCost column becomes
        // ordersumcost.
        foreach (var entity in modelBuilder.Model.GetEntityTypes())
        {
            entity.SetTableName(entity.GetTableName()!.ToLower());
            foreach (var property in entity.GetProperties())
                property.SetColumnName(property.GetColumnName().ToLower());
        }
    }
}
