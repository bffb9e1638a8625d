namespace ValbeZa.EODScreener.Properties {
    using System.Runtime.CompilerServices;
    
    
    internal partial class Resources {
        internal static string FP_Industry_Electronic_Equipment {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Electronic_Equipment", resourceCulture);
            }
        }

        internal static string FP_Industry_Electronics_Stores {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Electronics_Stores", resourceCulture);
            }
        }

        internal static string FP_Industry_Electronics_Wholesale {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Electronics_Wholesale", resourceCulture);
            }
        }

        internal static string FP_Industry_Entertainment___Diversified {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Entertainment___Diversified", resourceCulture);
            }
        }

        internal static string FP_Industry_Farm___Construction_Machinery {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Farm___Construction_Machinery", resourceCulture);
            }
        }

        internal static string FP_Industry_Farm_Products {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Farm_Products", resourceCulture);
            }
        }

        internal static string FP_Industry_Food___Major_Diversified {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Food___Major_Diversified", resourceCulture);
            }
        }

        internal static string FP_Industry_Food_Wholesale {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Food_Wholesale", resourceCulture);
            }
        }

        internal static string FP_Industry_Foreign_Money_Center_Banks {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Foreign_Money_Center_Banks", resourceCulture);
            }
        }

        internal static string FP_Industry_Foreign_Regional_Banks {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Foreign_Regional_Banks", resourceCulture);
            }
        }

        internal static string FP_Industry_Foreign_Utilities {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Foreign_Utilities", resourceCulture);
            }
        }

        internal static string FP_Industry_Gaming_Activities {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Gaming_Activities", resourceCulture);
            }
        }

        internal static string FP_Industry_Gas_Utilities {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Gas_Utilities", resourceCulture);
            }
        }

        internal static string FP_Industry_General_Building_Materials {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_General_Building_Materials", resourceCulture);
            }
        }

        internal static string FP_Industry_General_Contractors {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_General_Contractors", resourceCulture);
            }
        }

        internal static string FP_Industry_General_Entertainment {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_General_Entertainment", resourceCulture);
            }
        }

        internal static string FP_Industry_Gold {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Gold", resourceCulture);
            }
        }

        internal static string FP_Industry_Grocery_Stores {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Grocery_Stores", resourceCulture);
            }
        }

        internal static string FP_Industry_Health_Care_Plans {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Health_Care_Plans", resourceCulture);
            }
        }

        internal static string FP_Industry_Healthcare_Information_Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Healthcare_Information_Services", resourceCulture);
            }
        }

        internal static string FP_Industry_Heavy_Construction {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Heavy_Construction", resourceCulture);
            }
        }

        internal static string FP_Industry_Home_Furnishings___Fixtures {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Home_Furnishings___Fixtures", resourceCulture);
            }
        }

        internal static string FP_Industry_Home_Health_Care {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Home_Health_Care", resourceCulture);
            }
        }

        internal static string FP_Industry_Home_Improvement_Stores {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Home_Improvement_Stores", resourceCulture);
            }
        }

        internal static string FP_Industry_HomeFurnishing_Stores {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_HomeFurnishing_Stores", resourceCulture);
            }
        }

        internal static string FP_Industry_Hospitals {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Hospitals", resourceCulture);
            }
        }

        internal static string FP_Industry_Housewares___Accessories {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Housewares___Accessories", resourceCulture);
            }
        }

        internal static string FP_Industry_Independent_Oil___Gas {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Independent_Oil___Gas", resourceCulture);
            }
        }

        internal static string FP_Industry_Industrial_Electrical_Equipment {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Industrial_Electrical_Equipment", resourceCulture);
            }
        }

        internal static string FP_Industry_Industrial_Equipment___Components {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Industrial_Equipment___Components", resourceCulture);
            }
        }

        internal static string FP_Industry_Industrial_Equipment_Wholesale {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Industrial_Equipment_Wholesale", resourceCulture);
            }
        }

        internal static string FP_Industry_Industrial_Metals___Minerals {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Industrial_Metals___Minerals", resourceCulture);
            }
        }

        internal static string FP_Industry_Information___Delivery_Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Information___Delivery_Services", resourceCulture);
            }
        }

        internal static string FP_Industry_Information_Technology_Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Information_Technology_Services", resourceCulture);
            }
        }

        internal static string FP_Industry_Insurance_Brokers {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Insurance_Brokers", resourceCulture);
            }
        }

        internal static string FP_Industry_Internet_Information_Providers {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Internet_Information_Providers", resourceCulture);
            }
        }

        internal static string FP_Industry_Internet_Service_Providers {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Internet_Service_Providers", resourceCulture);
            }
        }

        internal static string FP_Industry_Internet_Software___Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Internet_Software___Services", resourceCulture);
            }
        }

        internal static string FP_Industry_Investment_Brokerage___National {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Investment_Brokerage___National", resourceCulture);
            }
        }

        internal static string FP_Industry_Investment_Brokerage___Regional {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Investment_Brokerage___Regional", resourceCulture);
            }
        }

        internal static string FP_Industry_Jewelry_Stores {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Jewelry_Stores", resourceCulture);
            }
        }

        internal static string FP_Industry_Life_Insurance {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Life_Insurance", resourceCulture);
            }
        }

        internal static string FP_Industry_Lodging {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Lodging", resourceCulture);
            }
        }

        internal static string FP_Industry_Long_Distance_Carriers {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Long_Distance_Carriers", resourceCulture);
            }
        }

        internal static string FP_Industry_Long_Term_Care_Facilities {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Long_Term_Care_Facilities", resourceCulture);
            }
        }

        internal static string FP_Industry_Lumber__Wood_Production {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Lumber__Wood_Production", resourceCulture);
            }
        }

        internal static string FP_Industry_Machine_Tools___Accessories {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Machine_Tools___Accessories", resourceCulture);
            }
        }

        internal static string FP_Industry_Major_Airlines {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Major_Airlines", resourceCulture);
            }
        }

        internal static string FP_Industry_Major_Integrated_Oil___Gas {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Major_Integrated_Oil___Gas", resourceCulture);
            }
        }

        internal static string FP_Industry_Management_Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Management_Services", resourceCulture);
            }
        }

        internal static string FP_Industry_Manufactured_Housing {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Manufactured_Housing", resourceCulture);
            }
        }

        internal static string FP_Industry_Marketing_Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Marketing_Services", resourceCulture);
            }
        }

        internal static string FP_Industry_Meat_Products {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Meat_Products", resourceCulture);
            }
        }

        internal static string FP_Industry_Medical_Appliances___Equipment {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Medical_Appliances___Equipment", resourceCulture);
            }
        }

        internal static string FP_Industry_Medical_Equipment_Wholesale {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Medical_Equipment_Wholesale", resourceCulture);
            }
        }

        internal static string FP_Industry_Medical_Instruments___Supplies {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Medical_Instruments___Supplies", resourceCulture);
            }
        }

        internal static string FP_Industry_Medical_Laboratories___Research {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Medical_Laboratories___Research", resourceCulture);
            }
        }

        internal static string FP_Industry_Medical_Practitioners {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Medical_Practitioners", resourceCulture);
            }
        }

        internal static string FP_Industry_Metal_Fabrication {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Metal_Fabrication", resourceCulture);
            }
        }

        internal static string FP_Industry_Money_Center_Banks {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Money_Center_Banks", resourceCulture);
            }
        }

        internal static string FP_Industry_Mortgage_Investment {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Mortgage_Investment", resourceCulture);
            }
        }

        internal static string FP_Industry_Movie_Production__Theaters {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Movie_Production__Theaters", resourceCulture);
            }
        }

        internal static string FP_Industry_Multimedia___Graphics_Software {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Multimedia___Graphics_Software", resourceCulture);
            }
        }

        internal static string FP_Industry_Music___Video_Stores {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Music___Video_Stores", resourceCulture);
            }
        }

        internal static string FP_Industry_Networking___Communication_Devices {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Networking___Communication_Devices", resourceCulture);
            }
        }

        internal static string FP_Industry_Nonmetallic_Mineral_Mining {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Nonmetallic_Mineral_Mining", resourceCulture);
            }
        }

        internal static string FP_Industry_Office_Supplies {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Office_Supplies", resourceCulture);
            }
        }

        internal static string FP_Industry_Oil___Gas_Drilling___Exploration {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Oil___Gas_Drilling___Exploration", resourceCulture);
            }
        }

        internal static string FP_Industry_Oil___Gas_Equipment_Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Oil___Gas_Equipment_Services", resourceCulture);
            }
        }

        internal static string FP_Industry_Oil___Gas_Pipelines {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Oil___Gas_Pipelines", resourceCulture);
            }
        }

        internal static string FP_Industry_Oil___Gas_Refining___Marketing {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Oil___Gas_Refining___Marketing", resourceCulture);
            }
        }

        internal static string FP_Industry_Packaging___Containers {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Packaging___Containers", resourceCulture);
            }
        }

        internal static string FP_Industry_Paper___Paper_Products {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Paper___Paper_Products", resourceCulture);
            }
        }

        internal static string FP_Industry_Personal_Computers {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Personal_Computers", resourceCulture);
            }
        }

        internal static string FP_Industry_Personal_Products {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Personal_Products", resourceCulture);
            }
        }

        internal static string FP_Industry_Personal_Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Personal_Services", resourceCulture);
            }
        }

        internal static string FP_Industry_Photographic_Equipment___Supplies {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Photographic_Equipment___Supplies", resourceCulture);
            }
        }

        internal static string FP_Industry_Pollution___Treatment_Controls {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Pollution___Treatment_Controls", resourceCulture);
            }
        }

        internal static string FP_Industry_Printed_Circuit_Boards {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Printed_Circuit_Boards", resourceCulture);
            }
        }

        internal static string FP_Industry_Processed___Packaged_Goods {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Processed___Packaged_Goods", resourceCulture);
            }
        }

        internal static string FP_Industry_Processing_Systems___Products {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Processing_Systems___Products", resourceCulture);
            }
        }

        internal static string FP_Industry_Property___Casualty_Insurance {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Property___Casualty_Insurance", resourceCulture);
            }
        }

        internal static string FP_Industry_Property_Management {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Property_Management", resourceCulture);
            }
        }

        internal static string FP_Industry_Publishing___Books {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Publishing___Books", resourceCulture);
            }
        }

        internal static string FP_Industry_Publishing___Newspapers {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Publishing___Newspapers", resourceCulture);
            }
        }

        internal static string FP_Industry_Publishing___Periodicals {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Publishing___Periodicals", resourceCulture);
            }
        }

        internal static string FP_Industry_Railroads {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Railroads", resourceCulture);
            }
        }

        internal static string FP_Industry_Real_Estate_Development {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Real_Estate_Development", resourceCulture);
            }
        }

        internal static string FP_Industry_Recreational_Goods__Other {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Recreational_Goods__Other", resourceCulture);
            }
        }

        internal static string FP_Industry_Recreational_Vehicles {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Recreational_Vehicles", resourceCulture);
            }
        }

        internal static string FP_Industry_Regional___Mid_Atlantic_Banks {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Regional___Mid_Atlantic_Banks", resourceCulture);
            }
        }

        internal static string FP_Industry_Regional___Midwest_Banks {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Regional___Midwest_Banks", resourceCulture);
            }
        }

        internal static string FP_Industry_Regional___Northeast_Banks {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Regional___Northeast_Banks", resourceCulture);
            }
        }

        internal static string FP_Industry_Regional___Pacific_Banks {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Regional___Pacific_Banks", resourceCulture);
            }
        }

        internal static string FP_Industry_Regional___Southeast_Banks {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Regional___Southeast_Banks", resourceCulture);
            }
        }

        internal static string FP_Industry_Regional___Southwest_Banks {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Regional___Southwest_Banks", resourceCulture);
            }
        }

        internal static string FP_Industry_Regional_Airlines {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Regional_Airlines", resourceCulture);
            }
        }

        internal static string FP_Industry_REIT___Diversified {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_REIT___Diversified", resourceCulture);
            }
        }

        internal static string FP_Industry_REIT___Healthcare_Facilities {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_REIT___Healthcare_Facilities", resourceCulture);
            }
        }

        internal static string FP_Industry_REIT___Hotel_Motel {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_REIT___Hotel_Motel", resourceCulture);
            }
        }

        internal static string FP_Industry_REIT___Industrial {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_REIT___Industrial", resourceCulture);
            }
        }

        internal static string FP_Industry_REIT___Office {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_REIT___Office", resourceCulture);
            }
        }

        internal static string FP_Industry_REIT___Residential {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_REIT___Residential", resourceCulture);
            }
        }

        internal static string FP_Industry_REIT___Retail {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_REIT___Retail", resourceCulture);
            }
        }

        internal static string FP_Industry_Rental___Leasing_Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Rental___Leasing_Services", resourceCulture);
            }
        }

        internal static string FP_Industry_Research_Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Research_Services", resourceCulture);
            }
        }

        internal static string FP_Industry_Residential_Construction {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Residential_Construction", resourceCulture);
            }
        }

        internal static string FP_Industry_Resorts___Casinos {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Resorts___Casinos", resourceCulture);
            }
        }

        internal static string FP_Industry_Restaurants {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Restaurants", resourceCulture);
            }
        }

        internal static string FP_Industry_Rubber___Plastics {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Rubber___Plastics", resourceCulture);
            }
        }

        internal static string FP_Industry_Savings___Loans {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Savings___Loans", resourceCulture);
            }
        }

        internal static string FP_Industry_Scientific___Technical_Instruments {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Scientific___Technical_Instruments", resourceCulture);
            }
        }

        internal static string FP_Industry_Security___Protection_Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Security___Protection_Services", resourceCulture);
            }
        }

        internal static string FP_Industry_Security_Software___Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Security_Software___Services", resourceCulture);
            }
        }

        internal static string FP_Industry_Semiconductor___Broad_Line {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Semiconductor___Broad_Line", resourceCulture);
            }
        }

        internal static string FP_Industry_Semiconductor___Integrated_Circuits {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Semiconductor___Integrated_Circuits", resourceCulture);
            }
        }

        internal static string FP_Industry_Semiconductor___Memory_Chips {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Semiconductor___Memory_Chips", resourceCulture);
            }
        }

        internal static string FP_Industry_Semiconductor___Specialized {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Semiconductor___Specialized", resourceCulture);
            }
        }

        internal static string FP_Industry_Semiconductor_Equipment___Materials {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Semiconductor_Equipment___Materials", resourceCulture);
            }
        }

        internal static string FP_Industry_Shipping {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Shipping", resourceCulture);
            }
        }

        internal static string FP_Industry_Silver {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Silver", resourceCulture);
            }
        }

        internal static string FP_Industry_Small_Tools___Accessories {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Small_Tools___Accessories", resourceCulture);
            }
        }

        internal static string FP_Industry_Specialized_Health_Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Specialized_Health_Services", resourceCulture);
            }
        }

        internal static string FP_Industry_Specialty_Chemicals {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Specialty_Chemicals", resourceCulture);
            }
        }

        internal static string FP_Industry_Specialty_Eateries {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Specialty_Eateries", resourceCulture);
            }
        }

        internal static string FP_Industry_Specialty_Retail__Other {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Specialty_Retail__Other", resourceCulture);
            }
        }

        internal static string FP_Industry_Sporting_Activities {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Sporting_Activities", resourceCulture);
            }
        }

        internal static string FP_Industry_Sporting_Goods {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Sporting_Goods", resourceCulture);
            }
        }

        internal static string FP_Industry_Sporting_Goods_Stores {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Sporting_Goods_Stores", resourceCulture);
            }
        }

        internal static string FP_Industry_Staffing___Outsourcing_Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Staffing___Outsourcing_Services", resourceCulture);
            }
        }

        internal static string FP_Industry_Steel__Iron {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Steel__Iron", resourceCulture);
            }
        }

        internal static string FP_Industry_Surety___Title_Insurance {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Surety___Title_Insurance", resourceCulture);
            }
        }

        internal static string FP_Industry_Synthetics {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Synthetics", resourceCulture);
            }
        }

        internal static string FP_Industry_Technical___System_Software {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Technical___System_Software", resourceCulture);
            }
        }

        internal static string FP_Industry_Technical_Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Technical_Services", resourceCulture);
            }
        }

        internal static string FP_Industry_Telecom_Services___Domestic {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Telecom_Services___Domestic", resourceCulture);
            }
        }

        internal static string FP_Industry_Telecom_Services___Foreign {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Telecom_Services___Foreign", resourceCulture);
            }
        }

        internal static string FP_Industry_Textile___Apparel_Clothing {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Textile___Apparel_Clothing", resourceCulture);
            }
        }

        internal static string FP_Industry_Textile___Apparel_Footwear___Accessories {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Textile___Apparel_Footwear___Accessories", resourceCulture);
            }
        }

        internal static string FP_Industry_Textile_Industrial {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Textile_Industrial", resourceCulture);
            }
        }

        internal static string FP_Industry_Tobacco_Products__Other {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FP_Industry_Tobacco_Products__Other", resourceCulture);
            }
        }
    }
}
