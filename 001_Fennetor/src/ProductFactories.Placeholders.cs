public static partial class ProductFactories
{
	private sealed partial class ComponentBuilder
	{
		/// <summary>
		/// Every method here constructs a new instance on each call and caches nothing, so two
		/// calls never return the same object. Each is typed only as IProfileSearchStrategy, so callers see
		/// nothing of the concrete type.
		/// </summary>
		internal IProfileSearchStrategy CreateAlpha()
		{
			// CreateAlpha builds a ProductAlpha. Most factories here pair a CreateX name with a
			// ProductX type, but a few break that pairing, as noted below. To map a factory to its
			// product, read the type it constructs rather than its method name.
			return new ProductAlpha();
		}

		internal IProfileSearchStrategy CreateBravo()
		{
			return new ProductBravo();
		}

		internal IProfileSearchStrategy CreateCharlie()
		{
			return new ProductCharlie();
		}

		/// <summary>
		/// Despite its "2" suffix, CreateDelta2 builds ProductDelta. ProductDeltaTwo comes from
		/// CreateDeltaTwo further down, so these two similar names give different concrete types.
		/// </summary>
		internal IProfileSearchStrategy CreateDelta2()
		{
			return new ProductDelta();
		}

		internal IProfileSearchStrategy CreateEcho()
		{
			return new ProductEcho();
		}

		internal IProfileSearchStrategy CreateFoxtrot()
		{
			return new ProductFoxtrot();
		}

		internal IProfileSearchStrategy CreateGolf()
		{
			return new ProductGolf();
		}

		internal IProfileSearchStrategy CreateHotel()
		{
			return new ProductHotel();
		}

		internal IProfileSearchStrategy CreateIndia()
		{
			return new ProductIndia();
		}

		internal IProfileSearchStrategy CreateJuliet()
		{
			return new ProductJuliet();
		}

		internal IProfileSearchStrategy CreateKilo()
		{
			return new ProductKilo();
		}

		internal IProfileSearchStrategy CreateLima()
		{
			return new ProductLima();
		}

		/// <summary>
		/// CreateMikeOne through CreateMikeEleven are eleven methods that each construct
		/// ProductMike with no arguments. Their results differ only in being separate instances of
		/// the same concrete type.
		/// </summary>
		internal IProfileSearchStrategy CreateMikeOne()
		{
			return new ProductMike();
		}

		/// <summary>
		/// CreateMikeTwo returns ProductMike, not ProductMikeTwo. ProductMikeTwo is built by
		/// CreateMikeTwoAlt in the second series.
		/// </summary>
		internal IProfileSearchStrategy CreateMikeTwo()
		{
			return new ProductMike();
		}

		internal IProfileSearchStrategy CreateMikeThree()
		{
			return new ProductMike();
		}

		internal IProfileSearchStrategy CreateMikeFour()
		{
			return new ProductMike();
		}

		internal IProfileSearchStrategy CreateMikeFive()
		{
			return new ProductMike();
		}

		internal IProfileSearchStrategy CreateMikeSix()
		{
			return new ProductMike();
		}

		internal IProfileSearchStrategy CreateMikeSeven()
		{
			return new ProductMike();
		}

		internal IProfileSearchStrategy CreateMikeEight()
		{
			return new ProductMike();
		}

		internal IProfileSearchStrategy CreateMikeNine()
		{
			return new ProductMike();
		}

		internal IProfileSearchStrategy CreateMikeTen()
		{
			return new ProductMike();
		}

		internal IProfileSearchStrategy CreateMikeEleven()
		{
			return new ProductMike();
		}

		/// <summary>
		/// The one-name-one-type pattern resumes here: CreateNovember through CreateZulu each build
		/// the product whose name matches their own.
		/// </summary>
		internal IProfileSearchStrategy CreateNovember()
		{
			return new ProductNovember();
		}

		internal IProfileSearchStrategy CreateOscar()
		{
			return new ProductOscar();
		}

		internal IProfileSearchStrategy CreatePapa()
		{
			return new ProductPapa();
		}

		internal IProfileSearchStrategy CreateQuebec()
		{
			return new ProductQuebec();
		}

		internal IProfileSearchStrategy CreateRomeo()
		{
			return new ProductRomeo();
		}

		internal IProfileSearchStrategy CreateSierra()
		{
			return new ProductSierra();
		}

		internal IProfileSearchStrategy CreateTango()
		{
			return new ProductTango();
		}

		internal IProfileSearchStrategy CreateUniform()
		{
			return new ProductUniform();
		}

		internal IProfileSearchStrategy CreateVictor()
		{
			return new ProductVictor();
		}

		internal IProfileSearchStrategy CreateWhiskey()
		{
			return new ProductWhiskey();
		}

		internal IProfileSearchStrategy CreateXray()
		{
			return new ProductXray();
		}

		internal IProfileSearchStrategy CreateYankee()
		{
			return new ProductYankee();
		}

		internal IProfileSearchStrategy CreateZulu()
		{
			return new ProductZulu();
		}

		/// <summary>
		/// A second series begins here, running from Alpha through Quebec. Each CreateXTwo builds
		/// ProductXTwo, a type separate from ProductX, except Mike, whose method in this series is
		/// CreateMikeTwoAlt.
		/// </summary>
		internal IProfileSearchStrategy CreateAlphaTwo()
		{
			return new ProductAlphaTwo();
		}

		internal IProfileSearchStrategy CreateBravoTwo()
		{
			return new ProductBravoTwo();
		}

		internal IProfileSearchStrategy CreateCharlieTwo()
		{
			return new ProductCharlieTwo();
		}

		internal IProfileSearchStrategy CreateDeltaTwo()
		{
			return new ProductDeltaTwo();
		}

		internal IProfileSearchStrategy CreateEchoTwo()
		{
			return new ProductEchoTwo();
		}

		internal IProfileSearchStrategy CreateFoxtrotTwo()
		{
			return new ProductFoxtrotTwo();
		}

		internal IProfileSearchStrategy CreateGolfTwo()
		{
			return new ProductGolfTwo();
		}

		internal IProfileSearchStrategy CreateHotelTwo()
		{
			return new ProductHotelTwo();
		}

		internal IProfileSearchStrategy CreateIndiaTwo()
		{
			return new ProductIndiaTwo();
		}

		internal IProfileSearchStrategy CreateJulietTwo()
		{
			return new ProductJulietTwo();
		}

		internal IProfileSearchStrategy CreateKiloTwo()
		{
			return new ProductKiloTwo();
		}

		internal IProfileSearchStrategy CreateLimaTwo()
		{
			return new ProductLimaTwo();
		}

		/// <summary>
		/// CreateMikeTwoAlt is the one method in this class that builds ProductMikeTwo. It cannot
		/// simply be renamed to CreateMikeTwo, because that name is already taken by the method
		/// returning ProductMike.
		/// </summary>
		internal IProfileSearchStrategy CreateMikeTwoAlt()
		{
			return new ProductMikeTwo();
		}

		internal IProfileSearchStrategy CreateNovemberTwo()
		{
			return new ProductNovemberTwo();
		}

		internal IProfileSearchStrategy CreateOscarTwo()
		{
			return new ProductOscarTwo();
		}

		internal IProfileSearchStrategy CreatePapaTwo()
		{
			return new ProductPapaTwo();
		}

		internal IProfileSearchStrategy CreateQuebecTwo()
		{
			// Every method here calls a parameterless constructor. So each product type built by
			// this class must keep a parameterless constructor that ComponentBuilder can reach.
			// Adding a required constructor parameter to ProductQuebecTwo, or to any other product
			// here, breaks the matching call.
			return new ProductQuebecTwo();
		}
	}
}
