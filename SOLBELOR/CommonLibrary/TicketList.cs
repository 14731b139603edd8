using System.Collections.Generic;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Class that stored a list of tickets,
    /// to creater LoadBalance.
    /// </summary>
    public class TicketList : Dictionary<int, string>
    {
        /// <summary>
        /// Function to fill the List With the given tickets.
        /// </summary>
        /// <param name="pTicketList"></param>
        public void FillWithTickets(Dictionary <int, string> pTicketList)
        {
            // Adds every entry in order; a key already present throws ArgumentException and leaves
            // earlier entries added.
            foreach (KeyValuePair<int, string> ticket in pTicketList)
            {
                this.Add(ticket.Key, ticket.Value);
            }
        }
    }
}
