/*
 * A page still to fetch: the lead's name, address and location.
 */
namespace Obsalin
{
	public class LeadTarget
	{
		public string Name { get; set; }

		public string Url { get; set; }

		public string Location { get; set; }
	}
}
