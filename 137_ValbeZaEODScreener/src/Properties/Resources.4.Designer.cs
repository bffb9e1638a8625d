namespace ValbeZa.EODScreener.Properties {
    using System.Runtime.CompilerServices;
    
    
    internal partial class Resources {
        internal static string FP_Industry_Electronic_Equipment {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Electronics_Stores {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Electronics_Wholesale {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Entertainment___Diversified {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Farm___Construction_Machinery {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Farm_Products {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Food___Major_Diversified {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Food_Wholesale {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Foreign_Money_Center_Banks {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Foreign_Regional_Banks {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Foreign_Utilities {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Gaming_Activities {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Gas_Utilities {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_General_Building_Materials {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_General_Contractors {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_General_Entertainment {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Gold {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Grocery_Stores {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Health_Care_Plans {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Healthcare_Information_Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Heavy_Construction {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Home_Furnishings___Fixtures {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Home_Health_Care {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Home_Improvement_Stores {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_HomeFurnishing_Stores {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Hospitals {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Housewares___Accessories {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Independent_Oil___Gas {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Industrial_Electrical_Equipment {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Industrial_Equipment___Components {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Industrial_Equipment_Wholesale {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Industrial_Metals___Minerals {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Information___Delivery_Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Information_Technology_Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Insurance_Brokers {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Internet_Information_Providers {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Internet_Service_Providers {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Internet_Software___Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Investment_Brokerage___National {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Investment_Brokerage___Regional {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Jewelry_Stores {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Life_Insurance {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Lodging {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Long_Distance_Carriers {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Long_Term_Care_Facilities {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Lumber__Wood_Production {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Machine_Tools___Accessories {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Major_Airlines {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Major_Integrated_Oil___Gas {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Management_Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Manufactured_Housing {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Marketing_Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Meat_Products {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Medical_Appliances___Equipment {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Medical_Equipment_Wholesale {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Medical_Instruments___Supplies {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Medical_Laboratories___Research {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Medical_Practitioners {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Metal_Fabrication {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Money_Center_Banks {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Mortgage_Investment {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Movie_Production__Theaters {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Multimedia___Graphics_Software {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Music___Video_Stores {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Networking___Communication_Devices {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Nonmetallic_Mineral_Mining {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Office_Supplies {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Oil___Gas_Drilling___Exploration {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Oil___Gas_Equipment_Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Oil___Gas_Pipelines {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Oil___Gas_Refining___Marketing {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Packaging___Containers {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Paper___Paper_Products {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Personal_Computers {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Personal_Products {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Personal_Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Photographic_Equipment___Supplies {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Pollution___Treatment_Controls {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Printed_Circuit_Boards {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Processed___Packaged_Goods {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Processing_Systems___Products {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Property___Casualty_Insurance {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Property_Management {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Publishing___Books {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Publishing___Newspapers {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Publishing___Periodicals {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Railroads {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Real_Estate_Development {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Recreational_Goods__Other {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Recreational_Vehicles {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Regional___Mid_Atlantic_Banks {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Regional___Midwest_Banks {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Regional___Northeast_Banks {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Regional___Pacific_Banks {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Regional___Southeast_Banks {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Regional___Southwest_Banks {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Regional_Airlines {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_REIT___Diversified {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_REIT___Healthcare_Facilities {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_REIT___Hotel_Motel {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_REIT___Industrial {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_REIT___Office {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_REIT___Residential {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_REIT___Retail {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Rental___Leasing_Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Research_Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Residential_Construction {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Resorts___Casinos {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Restaurants {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Rubber___Plastics {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Savings___Loans {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Scientific___Technical_Instruments {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Security___Protection_Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Security_Software___Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Semiconductor___Broad_Line {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Semiconductor___Integrated_Circuits {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Semiconductor___Memory_Chips {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Semiconductor___Specialized {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Semiconductor_Equipment___Materials {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Shipping {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Silver {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Small_Tools___Accessories {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Specialized_Health_Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Specialty_Chemicals {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Specialty_Eateries {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Specialty_Retail__Other {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Sporting_Activities {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Sporting_Goods {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Sporting_Goods_Stores {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Staffing___Outsourcing_Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Steel__Iron {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Surety___Title_Insurance {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Synthetics {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Technical___System_Software {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Technical_Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Telecom_Services___Domestic {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Telecom_Services___Foreign {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Textile___Apparel_Clothing {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Textile___Apparel_Footwear___Accessories {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Textile_Industrial {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        internal static string FP_Industry_Tobacco_Products__Other {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
    }
}
