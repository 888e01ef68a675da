/*
 * Holds one contact person for an event in the invalid store, with the same fields as the valid
 * contact but a key to TiConsignmentEventInvalid.
 */
namespace TransportinfoWebApi.EFModels
{
    /// <summary>
    /// Contact person attached to an event in the invalid store.
    /// </summary>
    public class TiConsignmentEventUserInvalid
    {
        public int ConsignmenteventuserinvalidId { get; set; }
        public int? ConsignmenteventinvalidId { get; set; }
        public string Company { get; set; }
        public string ContactType { get; set; }
        public string Email { get; set; }
        public string Fax { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MiddleName { get; set; }
        public string Mobile { get; set; }
        /// <summary>
        /// The generated script widens name to varchar(600) here, against varchar(60) for valid
        /// contacts, so longer raw text fits.
        /// </summary>
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Position { get; set; }
        public string Title { get; set; }
        public string UserId { get; set; }
        public bool? IsDefaultContact { get; set; }

        public virtual TiConsignmentEventInvalid Consignmenteventinvalid { get; set; }
    }
}
