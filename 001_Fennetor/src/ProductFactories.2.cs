public static partial class ProductFactories
{
	private sealed partial class ComponentBuilder
	{
		/// <summary>
		/// Every method here constructs a new instance on each call and caches nothing, so two
		/// calls never return the same object. Each is typed only as IProfileSource, so callers see
		/// nothing of the concrete type.
		/// </summary>
		internal IProfileSource CreateAlpha()
		{
			return new ProductAlpha();
		}

		internal IProfileSource CreateBravo()
		{
			return new ProductBravo();
		}

		internal IProfileSource CreateCharlie()
		{
			return new ProductCharlie();
		}

		/// <summary>
		/// Despite the trailing 2, this builds ProductDelta. ProductDeltaTwo is built by
		/// CreateDeltaTwo, so these two names must not be swapped when renaming.
		/// </summary>
		internal IProfileSource CreateDelta2()
		{
			return new ProductDelta();
		}

		internal IProfileSource CreateEcho()
		{
			return new ProductEcho();
		}

		internal IProfileSource CreateFoxtrot()
		{
			return new ProductFoxtrot();
		}

		internal IProfileSource CreateGolf()
		{
			return new ProductGolf();
		}

		internal IProfileSource CreateHotel()
		{
			return new ProductHotel();
		}

		internal IProfileSource CreateIndia()
		{
			return new ProductIndia();
		}

		internal IProfileSource CreateJuliet()
		{
			return new ProductJuliet();
		}

		internal IProfileSource CreateKilo()
		{
			return new ProductKilo();
		}

		internal IProfileSource CreateLima()
		{
			return new ProductLima();
		}

		/// <summary>
		/// CreateMikeOne through CreateMikeEleven all return the same ProductMike type, so a change
		/// to ProductMike reaches all eleven entry points at once.
		/// </summary>
		internal IProfileSource CreateMikeOne()
		{
			return new ProductMike();
		}

		/// <summary>
		/// Despite the name, this builds ProductMike, not ProductMikeTwo. That type is built by
		/// CreateMikeTwoAlt.
		/// </summary>
		internal IProfileSource CreateMikeTwo()
		{
			return new ProductMike();
		}

		internal IProfileSource CreateMikeThree()
		{
			return new ProductMike();
		}

		internal IProfileSource CreateMikeFour()
		{
			return new ProductMike();
		}

		internal IProfileSource CreateMikeFive()
		{
			return new ProductMike();
		}

		internal IProfileSource CreateMikeSix()
		{
			return new ProductMike();
		}

		internal IProfileSource CreateMikeSeven()
		{
			return new ProductMike();
		}

		internal IProfileSource CreateMikeEight()
		{
			return new ProductMike();
		}

		internal IProfileSource CreateMikeNine()
		{
			return new ProductMike();
		}

		internal IProfileSource CreateMikeTen()
		{
			return new ProductMike();
		}

		internal IProfileSource CreateMikeEleven()
		{
			return new ProductMike();
		}

		internal IProfileSource CreateNovember()
		{
			return new ProductNovember();
		}

		internal IProfileSource CreateOscar()
		{
			return new ProductOscar();
		}

		internal IProfileSource CreatePapa()
		{
			return new ProductPapa();
		}

		internal IProfileSource CreateQuebec()
		{
			return new ProductQuebec();
		}

		internal IProfileSource CreateRomeo()
		{
			return new ProductRomeo();
		}

		internal IProfileSource CreateSierra()
		{
			return new ProductSierra();
		}

		internal IProfileSource CreateTango()
		{
			return new ProductTango();
		}

		internal IProfileSource CreateUniform()
		{
			return new ProductUniform();
		}

		internal IProfileSource CreateVictor()
		{
			return new ProductVictor();
		}

		internal IProfileSource CreateWhiskey()
		{
			return new ProductWhiskey();
		}

		internal IProfileSource CreateXray()
		{
			return new ProductXray();
		}

		internal IProfileSource CreateYankee()
		{
			return new ProductYankee();
		}

		internal IProfileSource CreateZulu()
		{
			return new ProductZulu();
		}

		internal IProfileSource CreateAlphaTwo()
		{
			return new ProductAlphaTwo();
		}

		internal IProfileSource CreateBravoTwo()
		{
			return new ProductBravoTwo();
		}

		internal IProfileSource CreateCharlieTwo()
		{
			return new ProductCharlieTwo();
		}

		internal IProfileSource CreateDeltaTwo()
		{
			return new ProductDeltaTwo();
		}

		internal IProfileSource CreateEchoTwo()
		{
			return new ProductEchoTwo();
		}

		internal IProfileSource CreateFoxtrotTwo()
		{
			return new ProductFoxtrotTwo();
		}

		internal IProfileSource CreateGolfTwo()
		{
			return new ProductGolfTwo();
		}

		internal IProfileSource CreateHotelTwo()
		{
			return new ProductHotelTwo();
		}

		internal IProfileSource CreateIndiaTwo()
		{
			return new ProductIndiaTwo();
		}

		internal IProfileSource CreateJulietTwo()
		{
			return new ProductJulietTwo();
		}

		internal IProfileSource CreateKiloTwo()
		{
			return new ProductKiloTwo();
		}

		internal IProfileSource CreateLimaTwo()
		{
			return new ProductLimaTwo();
		}

		/// <summary>
		/// This is the method in this class that builds ProductMikeTwo. CreateMikeTwo builds
		/// ProductMike instead.
		/// </summary>
		internal IProfileSource CreateMikeTwoAlt()
		{
			return new ProductMikeTwo();
		}

		internal IProfileSource CreateNovemberTwo()
		{
			return new ProductNovemberTwo();
		}

		internal IProfileSource CreateOscarTwo()
		{
			return new ProductOscarTwo();
		}

		internal IProfileSource CreatePapaTwo()
		{
			return new ProductPapaTwo();
		}

		internal IProfileSource CreateQuebecTwo()
		{
			return new ProductQuebecTwo();
		}
	}
}
