// Stand-in for the publisher's scalable game server (a stand-in), its social part: the presence of the
// players a client registers (present while signed in), told at once and on every change; the opponents met.
using System.Collections.Generic;
using System.Linq;
using com.zenmerix.async;
using com.zenmerix.mm;

namespace StandInServer
{
    public partial class GameServer
    {
        //! The players each account follows the presence of, by account
        private readonly Dictionary<Account, HashSet<int>> m_Watched = new Dictionary<Account, HashSet<int>>();

        private bool Watches(Account aWatcher, int aId) { return m_Watched.TryGetValue(aWatcher, out HashSet<int> ids) && ids.Contains(aId); }

        //! The players of a started game have met one another (the REST API's recent opponents)
        private void MetOpponents(Game aGame)
        {
            lock (m_Rest.Opponents)
                foreach (Account a in aGame.Players)
                {
                    if (!m_Rest.Opponents.ContainsKey(a.Id)) m_Rest.Opponents[a.Id] = new HashSet<int>();
                    m_Rest.Opponents[a.Id].UnionWith(aGame.Players.Where(b => b != a).Select(b => b.Id));
                }
        }

        //! The messages the main dispatch does not know; false when this part knows none either
        private bool HandleSocial(Client aClient, Account aMe, Message aMessage)
        {
            switch (aMessage.RequestCase)
            {
                case Message.RequestOneofCase.RegisterPresenceRequest:
                    if (!m_Watched.ContainsKey(aMe)) m_Watched[aMe] = new HashSet<int>();
                    m_Watched[aMe].UnionWith(aMessage.RegisterPresenceRequest.PlayerIds);
                    var update = new AsyncBuddyPresencePartialUpdateRequest();
                    foreach (int id in aMessage.RegisterPresenceRequest.PlayerIds.Distinct())
                        (m_Clients.Any(c => c.Account?.Id == id) ? update.Present : update.Absent).Add(id);
                    Send(aClient, new Message { AsyncBuddyPresencePartialUpdateRequest = update });
                    return true;
                case Message.RequestOneofCase.UnregisterPresenceRequest:
                    if (m_Watched.TryGetValue(aMe, out HashSet<int> ids)) ids.ExceptWith(aMessage.UnregisterPresenceRequest.PlayerIds);
                    return true;
            }
            return false;
        }
    }
}
