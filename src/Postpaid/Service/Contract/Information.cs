/*
 * Data contracts for the information services: a FAQ tree of products, sub-products, categories
 * and question-answer pairs, store locations, ads, contact details, and the response types that
 * carry them. FAQProductViewActivity walks this tree one level per screen.
 */
using System.Runtime.Serialization;
using GTA.Core.Service.Contract;

namespace GTA.Postpaid.Service.Contract
{
	[DataContract]
	public class FAQProduct
	{
		[DataMember]
		public int Id { get; set; }

		[DataMember]
		public string Name { get; set; }

		/// <summary>
		/// FAQProductViewActivity reads the first sub-product on every tap and, when its Name is
		/// "None", skips straight to its categories, so each product needs at least one
		/// sub-product.
		/// </summary>
		[DataMember]
		public FAQSubProduct[] SubProducts { get; set; }
	}

	[DataContract]
	public class FAQSubProduct
	{
		[DataMember]
		public int Id { get; set; }

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public FAQCategory[] Categories { get; set; }
	}

	[DataContract]
	public class FAQCategory
	{
		[DataMember]
		public int Id { get; set; }

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public FAQ[] FAQs { get; set; }
	}

	[DataContract]
	public class FAQ
	{
		[DataMember]
		public int Id { get; set; }

		[DataMember]
		public string Question { get; set; }

		[DataMember]
		public string Answer { get; set; }
	}

	[DataContract]
	public class StoreLocation
	{
		[DataMember]
		public int Id { get; set; }

		[DataMember]
		public string Store { get; set; }

		[DataMember]
		public string Address { get; set; }

		[DataMember]
		public string City { get; set; }

		[DataMember]
		public string State { get; set; }

		[DataMember]
		public string Zip { get; set; }

		[DataMember]
		public string OperationHours { get; set; }

		/// <summary>
		/// Kept as strings rather than numbers; the store list adapter does not display them.
		/// </summary>
		[DataMember]
		public string Latitude { get; set; }

		[DataMember]
		public string Longitude { get; set; }
	}

	[DataContract]
	public class Ad
	{
		[DataMember]
		public int Id { get; set; }

		[DataMember]
		public string Description { get; set; }

		[DataMember]
		public string ImageURL { get; set; }

		[DataMember]
		public string AdURL { get; set; }
	}

	[DataContract]
	public class GetFAQsResponse: GTAServiceResponse
	{
		/// <summary>
		/// The FAQ screen stores this array and indexes it by the tapped row position, so the order
		/// here is the order on screen.
		/// </summary>
		[DataMember]
		public FAQProduct[] FAQProducts { get; set; }
	}

	[DataContract]
	public class GetContactUsResponse: GTAServiceResponse
	{
		[DataMember]
		public string PhoneNumber { get; set; }

		[DataMember]
		public string Email { get; set; }

		[DataMember]
		public string Site { get; set; }
	}

	[DataContract]
	public class GetStoreLocationResponse: GTAServiceResponse
	{
		[DataMember]
		public StoreLocation[] StoreLocations { get; set; }
	}

	[DataContract]
	public class GetAdsReponse: GTAServiceResponse
	{
		[DataMember]
		public Ad[] Ads { get; set; }
	}
}
