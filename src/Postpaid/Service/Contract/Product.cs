/*
 * Data contracts for the product service. GetProductsResponse returns locations, each holding its
 * products. GetProductServicesResponse returns service trees whose nodes carry components,
 * month-to-date billable usage figures and surcharges. Location and ProductType also have display
 * captions that are computed in code and never serialized.
 */
using System;
using GTA.Core.Service.Contract;
using System.Runtime.Serialization;

namespace GTA.Postpaid.Service.Contract
{
    [DataContract]
    public class Location
    {
        [DataMember]
        public Int32 Id { get; set; }

        [DataMember]
        public String Address { get; set; }

        [DataMember]
        public String City { get; set; }

        [DataMember]
        public String State { get; set; }

        [DataMember]
        public String Zip { get; set; }

        [DataMember]
        public String Country { get; set; }

        /// <summary>
        /// Products are nested under each location, so callers walk the locations first to reach
        /// them.
        /// </summary>
        [DataMember]
        public Product[] Products { get; set; }

        public String Caption
        {
            get
            {
                return this.GetCaption();
            }
        }

        protected String GetCaption()
        {
            // Builds a two-line caption, and a null part is concatenated as empty text. Address "1
            // Main St", City "Springfield", State "IL" and Zip "62701" give "1 Main St", a
            // newline, then "Springfield, IL 62701".
            return Address + "\n" + City + ", " + State + " " + Zip;
        }
    }

    public static class ProductTypeExtensions
    {
        /// <summary>
        /// Only LandLine gets a spaced label, "Land Line"; every other value returns its enum
        /// member name unchanged.
        /// </summary>
        public static string Caption(this ProductType pt)
        {
            if (pt == ProductType.LandLine)
                return "Land Line";
            else
                return pt.ToString();
        }
    }

    [DataContract]
    public class Product
    {
        [DataMember]
        public Int32 Id { get; set; }

        [DataMember]
        public String Name { get; set; }

        [DataMember]
        public ProductType ProductType { get; set; }
    }

    [DataContract]
    public class ProductService
    {
        [DataMember]
        public Int32 Id { get; set; }

        [DataMember]
        public String Name { get; set; }

        [DataMember]
        public String ServiceReference { get; set; }

        /// <summary>
        /// This field is recursive: each service can hold child services of the same type, forming
        /// a tree of any depth that readers must walk recursively.
        /// </summary>
        [DataMember]
        public ProductService[] ChildServices { get; set; }

        [DataMember]
        public Component[] Components { get; set; }

        [DataMember]
        public BillableElement[] BillableElements { get; set; }

        [DataMember]
        public Surcharge[] Surcharges { get; set; }
    }

    [DataContract]
    public class Component
    {
        [DataMember]
        public Int32 Id { get; set; }

        [DataMember]
        public String Name { get; set; }

        [DataMember]
        public Double Charge { get; set; }
    }

    [DataContract]
    public class BillableElement
    {
        [DataMember]
        public Int32 Id { get; set; }

        [DataMember]
        public String Name { get; set; }

        /// <summary>
        /// Usage, remaining and overage are separate month-to-date doubles, and nothing here
        /// computes one from another.
        /// </summary>
        [DataMember]
        public Double MonthToDateUsage { get; set; }

        [DataMember]
        public Double MonthToDateRemaining { get; set; }

        [DataMember]
        public Double MonthToDateOverage { get; set; }
    }

    [DataContract]
    public class Surcharge
    {
        [DataMember]
        public Int32 Id { get; set; }

        [DataMember]
        public String Name { get; set; }

        [DataMember]
        public Double Charge { get; set; }
    }

    [DataContract]
    public class GetProductsResponse : GTAServiceResponse
    {
        [DataMember]
        public Location[] Locations { get; set; }
    }

    [DataContract]
    public class GetProductServicesResponse : GTAServiceResponse
    {
        [DataMember]
        public ProductService[] Services { get; set; }
    }
}
