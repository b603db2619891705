/*
 * Loads all pickup points into a list from a context created when the repository is constructed.
 */
using System.Collections.Generic;
using System.Linq;
using demo_trade.Data.RemoteData.Entity;

namespace demo_trade.Data.Repository;

public class SQLPickupRepository : IPickupRepository
{
    private TradeContext _tradeContext;

    public SQLPickupRepository()
    {
        _tradeContext = new TradeContext();
    }

    public List<PickupPoint> GetAllPickupPoints()
    {
        return _tradeContext.PickupPoints.ToList();
    }
}
