/*
 * Extends AddClientVersion with an id, so an update carries every inherited field plus that id.
 */
using Evnerix.Middlelayer.Repository.Entities;

namespace Evnerix.Middlelayer.Repository.Data {
    public class UpdateClientVersion : AddClientVersion {
        public int id { get; set; }
    }
}
