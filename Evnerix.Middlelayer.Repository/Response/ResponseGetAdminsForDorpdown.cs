/*
 * Holds one admin entry with its id, nickname, real name and role id.
 */
namespace Evnerix.Middlelayer.Repository.Response
{
    public class ResponseGetAdminsForDorpdown
    {
        public int id { get; set; }
        public string nickname { get; set; }
        public string realname { get; set; }
        public int roleid { get; set; }
    }
}
