/*
 * A postal address with a company line and two street lines. Every field is a plain string, so
 * Zipcode keeps leading zeros and whatever format it was given.
 */
namespace SelteTia.Needles
{
    public class MdlAddress
    {
        string _Company;
        string _Address1;
        string _Address2;
        string _City;
        string _State;
        string _Zipcode;
        public string Company { get => _Company; set => _Company = value; }
        public string Address1 { get => _Address1; set => _Address1 = value; }
        public string Address2 { get => _Address2; set => _Address2 = value; }
        public string City { get => _City; set => _City = value; }
        public string State { get => _State; set => _State = value; }
        public string Zipcode { get => _Zipcode; set => _Zipcode = value; }
    }
}
