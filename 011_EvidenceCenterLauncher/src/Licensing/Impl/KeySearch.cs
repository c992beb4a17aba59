/*
 * Wraps a Guardant dongle search. The constructor creates a handle, sets the access code and the
 * search mode, and records any failing error code in State. The find methods then return matching
 * dongle IDs through that handle, and Dispose closes it.
 */
using System;
using System.Collections.Generic;
using Guardant;

namespace EvidenceCenter.Launcher.Licensing.Impl
{
	internal class KeySearch : IDisposable
	{
		public GrdE State { get; private set; }

		private Handle _keyHandle;

		public KeySearch(uint accessCode, GrdFMR scopeFlag, uint program, GrdFMI interfaceMask) : this(accessCode, scopeFlag, program, 0, interfaceMask)
		{
		}

		public KeySearch(uint accessCode, GrdFMR scopeFlag, uint program, uint id, GrdFMI interfaceMask)
		{
			var findMethodsMask = (GrdFM)0;
			// The search uses the dongle ID only when one is given and the program number only
			// when it is non-zero; the four-argument constructor passes ID 0.
			if (id > 0)
				findMethodsMask |= GrdFM.ID;

			if(program > 0)
				findMethodsMask |= GrdFM.NProg;

			// Создать дескриптор
			// ------------------
			_keyHandle = GrdApi.GrdCreateHandle(GrdCHM.MultiThread);

			var errorCode = GrdApi.GrdSetAccessCodes(_keyHandle, accessCode);

			// Setting Access Codes
			if (errorCode != GrdE.OK)
			{
				// On failure the handle is closed and replaced by an empty Handle, which Dispose
				// then skips.
				GrdApi.GrdCloseHandle(_keyHandle);
				_keyHandle = new Handle();
				State = errorCode;
			}

			// Setting a set of search parameters
			errorCode = GrdApi.GrdSetFindMode(_keyHandle,
				scopeFlag,
				findMethodsMask,
				program,
				id,
				0,
				0,
				0,
				GrdDT.Win,
				GrdFMM.ALL,
				interfaceMask);

			if (errorCode != GrdE.OK)
			{
				GrdApi.GrdCloseHandle(_keyHandle);
				_keyHandle = new Handle();
				State = errorCode;
			}
		}

		// Поиск всех подходящих ключей и сохранение их в List<UInt32>
		public GrdE FindAll(out IReadOnlyList<uint> dongleIds)
		{
			var dongleIdsList = new List<uint>();
			dongleIds = dongleIdsList;

			var mode = GrdF.First;
			// Each find overwrites State, so the loop ends at the first non-OK result and leaves
			// that code in State.
			while (State == GrdE.OK)
			{
				// Поиск одного подходящего ключа
				var errorCode = FindOneImpl(mode, out var id);
				if (errorCode != GrdE.OK) break;

				dongleIdsList.Add(id);
				mode = GrdF.Next;
			}

			// Finding at least one dongle counts as success; otherwise the last error code is
			// returned along with an empty list.
			return dongleIdsList.Count > 0 ? GrdE.OK : State;
		}

		public GrdE FindOne(out uint dongleId) => FindOneImpl(GrdF.First, out dongleId);
		private GrdE FindOneImpl(GrdF mode, out uint dongleId)
		{
			dongleId = 0;
			// Информация об одном отобранном ключе
			var id_dt = new FindInfo();

			// Нахождение требуемого ключа
			State = GrdApi.GrdFind(_keyHandle, mode, out dongleId, out id_dt);
			return State;
		}

		public void Dispose()
		{
			if (_keyHandle.Address != IntPtr.Zero)
			{
				GrdApi.GrdCloseHandle(_keyHandle);
				_keyHandle = new Handle();
			}
		}
	}
}
