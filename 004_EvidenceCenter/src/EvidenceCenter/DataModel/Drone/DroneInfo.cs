using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using Newtonsoft.Json;

namespace EvidenceCenter.DataModel.Drone;

/// <summary>
/// One drone found in a case, with its controller and camera, stored as a row in the DroneInfo
/// table of the main database group.
/// </summary>
public class DroneInfo : ArtifactModelBase<DroneInfo>, IDroneInfo, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction
{
	/// <summary>
	/// Each column constant names a storage column and must match the string used in both the store
	/// lists and the reader.
	/// </summary>
	public const string ManufacturerColumn = "Manufacturer";

	public const string ModelColumn = "Model";

	public const string SerialNumberColumn = "SerialNumber";

	public const string ControllerModelColumn = "ControllerModel";

	public const string ControllerSerialNumberColumn = "ControllerSerialNumber";

	public const string ControllerApplicationColumn = "ControllerApplication";

	public const string CameraModelColumn = "CameraModel";

	public const string CameraSerialNumberColumn = "CameraSerialNumber";

	private string manufacturer;

	private string model;

	private string serialNumber;

	private string controllerModel;

	private string controllerSerialNumber;

	private string controllerApplication;

	private string cameraModel;

	private string cameraSerialNumber;

	/// <summary>
	/// Excluded from serialization and not written to or read from the database, so it lives only
	/// on this instance.
	/// </summary>
	[NonSerialized]
	internal string transientNote;

	/// <summary>
	/// Drone manufacturer name. Storage name: "Manufacturer".
	/// </summary>
	public string Manufacturer
	{
		get
		{
			return manufacturer;
		}
		set
		{
			manufacturer = value;
		}
	}

	/// <summary>
	/// Drone model. Storage name: "Model".
	/// </summary>
	public string Model
	{
		get
		{
			return model;
		}
		set
		{
			model = value;
		}
	}

	/// <summary>
	/// Drone serial number. Storage name: "SerialNumber".
	/// </summary>
	public string SerialNumber
	{
		get
		{
			return serialNumber;
		}
		set
		{
			serialNumber = value;
		}
	}

	/// <summary>
	/// Model of the drone controller. Storage name: "ControllerModel".
	/// </summary>
	public string ControllerModel
	{
		get
		{
			return controllerModel;
		}
		set
		{
			controllerModel = value;
		}
	}

	/// <summary>
	/// Serial number of the drone controller. Storage name: "ControllerSerialNumber".
	/// </summary>
	public string ControllerSerialNumber
	{
		get
		{
			return controllerSerialNumber;
		}
		set
		{
			controllerSerialNumber = value;
		}
	}

	/// <summary>
	/// User applications present on the drone controller. Storage name: "ControllerApplication".
	/// </summary>
	public string ControllerApplication
	{
		get
		{
			return controllerApplication;
		}
		set
		{
			controllerApplication = value;
		}
	}

	/// <summary>
	/// Model of the drone camera. Storage name: "CameraModel".
	/// </summary>
	public string CameraModel
	{
		get
		{
			return cameraModel;
		}
		set
		{
			cameraModel = value;
		}
	}

	/// <summary>
	/// Serial number of the drone camera. Storage name: "CameraSerialNumber".
	/// </summary>
	public string CameraSerialNumber
	{
		get
		{
			return cameraSerialNumber;
		}
		set
		{
			cameraSerialNumber = value;
		}
	}

	/// <summary>
	/// The table name the store and read methods work against.
	/// </summary>
	public override string TableName
	{
		get
		{
			return "DroneInfo";
		}
	}

	public override DbGroup DbGroup
	{
		get
		{
			return DbGroup.Main;
		}
	}

	public override KeyAbstractionType KeyAbstractionType => KeyAbstractionType.KeyDrone;

	protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
	{
		// The eight column names must stay in the same order as the eight values in
		// GetSpecificValuesToStore, because names and values are paired by position; the base
		// class's fields come first in both lists.
		return base.GetSpecificFieldsToStore(dbEngine).Concat<string>(new string[8] { ManufacturerColumn, ModelColumn, SerialNumberColumn, ControllerModelColumn, ControllerSerialNumberColumn, ControllerApplicationColumn, CameraModelColumn, CameraSerialNumberColumn });
	}

	protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
	{
		// Each value must sit at the same position as its column name in GetSpecificFieldsToStore;
		// reordering one list without the other writes values into the wrong columns.
		return base.GetSpecificValuesToStore(dbEngine).Concat<object>(new object[8] { Manufacturer, Model, SerialNumber, ControllerModel, ControllerSerialNumber, ControllerApplication, CameraModel, CameraSerialNumber });
	}

	/// <summary>
	/// Reads the eight drone columns first, then hands the reader to the base class, whose result
	/// is returned.
	/// </summary>
	protected override DroneInfo InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
	{
		Manufacturer = DataReaderExtensions2.GetString(reader, ManufacturerColumn);
		Model = DataReaderExtensions2.GetString(reader, ModelColumn);
		SerialNumber = DataReaderExtensions2.GetString(reader, SerialNumberColumn);
		ControllerModel = DataReaderExtensions2.GetString(reader, ControllerModelColumn);
		ControllerSerialNumber = DataReaderExtensions2.GetString(reader, ControllerSerialNumberColumn);
		ControllerApplication = DataReaderExtensions2.GetString(reader, ControllerApplicationColumn);
		CameraModel = DataReaderExtensions2.GetString(reader, CameraModelColumn);
		CameraSerialNumber = DataReaderExtensions2.GetString(reader, CameraSerialNumberColumn);
		return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
	}

	int IOrderedItem.GetProfileId()
	{
		// The explicit IOrderedItem members forward to the generic record interfaces so that
		// callers without the DroneInfo type argument can still read and set the ids.
		return this.GetProfileId();
	}

	void IOrderedItem.SetProfileId(int id)
	{
		this.SetProfileId(id);
	}

	int IOrderedItem.GetDiskId()
	{
		return this.GetDiskId();
	}

	void IOrderedItem.SetDiskId(int id)
	{
		this.SetDiskId(id);
	}
}
