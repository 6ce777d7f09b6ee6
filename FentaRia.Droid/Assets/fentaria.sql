-- The bundled database (fentaria.db): the tables the app reads and writes without creating them,
-- empty, with the columns sqlite-net maps from 002's SQLiteDB classes (public properties less
-- [Ignore]; int and bool as integer, double as float, string as varchar, DateTime as bigint ticks,
-- as SQLiteDb opens it with storeDateTimeAsTicks). SearchLocations and SearchLocationDataNearMe
-- are left out: the app creates them itself.
-- Rebuild: rm -f fentaria.db && sqlite3 fentaria.db < fentaria.sql

-- Medical_Practice_Centre (FentaRia.SQLiteDB.MedicalCenterPractice)
CREATE TABLE "Medical_Practice_Centre" (
    "MPCID" integer primary key autoincrement not null,
    "Name" varchar,
    "About" varchar,
    "Address" varchar,
    "Suburb" varchar,
    "State" varchar,
    "PostalCode" varchar,
    "Latitude" varchar,
    "Longitude" varchar,
    "PhoneNumber" varchar,
    "IsActive" varchar,
    "CreatedBy" varchar,
    "CreatedOn" varchar,
    "ModifiedBy" varchar,
    "ModifiedOn" varchar
);

-- Medical_Practice_Centre_Opening_Hours (FentaRia.SQLiteDB.Medical_Practice_Centre_Opening_Hours)
CREATE TABLE "Medical_Practice_Centre_Opening_Hours" (
    "MPCCOHID" integer primary key autoincrement not null,
    "MPCID" integer,
    "SunOpen" integer,
    "SunStartTime" varchar,
    "SunEndTime" varchar,
    "MonOpen" integer,
    "MonStartTime" varchar,
    "MonEndTime" varchar,
    "TuesOpen" integer,
    "TuesStartTime" varchar,
    "TuesEndTime" varchar,
    "WedOpen" integer,
    "WedStartTime" varchar,
    "WedEndTime" varchar,
    "ThursOpen" integer,
    "ThursStartTime" varchar,
    "ThursEndTime" varchar,
    "FriOpen" integer,
    "FriStartTime" varchar,
    "FriEndTime" varchar,
    "SatOpen" integer,
    "SatStartTime" varchar,
    "SatEndTime" varchar,
    "created_by" varchar,
    "created_date" varchar,
    "updated_at" varchar,
    "updated_by" varchar
);

-- Schedule_Call (FentaRia.SQLiteDB.ScheduleCall)
-- DoctorID and DoctorId are one column: SQLite compares column names without case.
CREATE TABLE "Schedule_Call" (
    "CallId" integer primary key autoincrement not null,
    "AppointmentID" integer,
    "DoctorID" integer,
    "LocationId" integer,
    "UserId" integer,
    "NotificationId" integer,
    "CallDate" varchar
);

-- TblLocation (FentaRia.SQLiteDB.TblLocation)
CREATE TABLE "TblLocation" (
    "LocationID" integer primary key autoincrement not null,
    "ClinicID" integer,
    "ClinicOnline" integer,
    "Department" varchar,
    "PMSLocationID" integer,
    "LocationName" varchar,
    "Address" varchar,
    "Suburb" varchar,
    "State" varchar,
    "Postcode" varchar,
    "Active" integer,
    "Latitude" float,
    "Longitude" float,
    "AboutUs" varchar,
    "WebURL" varchar,
    "PhoneNumber" varchar,
    "BillingFlags" integer,
    "CreatedAt" bigint,
    "CreatedBy" varchar,
    "UpdatedAt" bigint,
    "UpdatedBy" varchar,
    "Distance" float
);

-- TblUser (FentaRia.SQLiteDB.TblUser)
CREATE TABLE "TblUser" (
    "UserId" integer primary key autoincrement not null,
    "FirstName" varchar,
    "LastName" varchar,
    "DOB" varchar,
    "MobileNumber" varchar,
    "Email" varchar,
    "MedicareNumber" varchar,
    "RefNumber" varchar,
    "ExireDay" varchar,
    "ExireDate" varchar,
    "isActive" integer,
    "CreatedBy" integer,
    "CreatedOn" varchar,
    "ModifiedBy" integer,
    "ModifiedOn" varchar
);

-- User_Allergy (FentaRia.SQLiteDB.UserAllergy)
CREATE TABLE "User_Allergy" (
    "UserAllergyId" integer primary key autoincrement not null,
    "DoctorID" integer,
    "MPCID" integer,
    "UserId" integer,
    "AllergyName" varchar,
    "Reactions" varchar,
    "IsSerious" integer
);

-- User_Appointments (FentaRia.SQLiteDB.UserAppointments)
CREATE TABLE "User_Appointments" (
    "AppointmentID" integer primary key autoincrement not null,
    "UserID" integer,
    "MPCID" integer,
    "DoctorID" integer,
    "BookedFor" varchar,
    "AppointmentTypeID" integer,
    "Appointment_DateTime" varchar,
    "IsCancel" varchar,
    "AddDateTime" bigint
);

-- User_FamilyMembers (FentaRia.SQLiteDB.UserFamilyMember)
CREATE TABLE "User_FamilyMembers" (
    "UserFamilyMemberID" integer primary key autoincrement not null,
    "UserID" integer,
    "FirstName" varchar,
    "LastName" varchar,
    "Gender" varchar,
    "Relation" varchar,
    "DOB" varchar,
    "IdentifyAs" varchar
);

-- User_HealthDetail (FentaRia.SQLiteDB.UserHealthDetail)
CREATE TABLE "User_HealthDetail" (
    "HealthDetailId" integer primary key autoincrement not null,
    "DoctorID" integer,
    "MPCID" integer,
    "UserId" integer,
    "HealthDetailName" varchar,
    "UnitOfMesurement" varchar,
    "Note" varchar,
    "IsSerious" integer
);

-- User_Immunisations (FentaRia.SQLiteDB.UserImmunisations)
CREATE TABLE "User_Immunisations" (
    "UserImmunisationsId" integer primary key autoincrement not null,
    "DoctorID" integer,
    "MPCID" integer,
    "UserId" integer,
    "ImmunisationsName" varchar,
    "VaccinatedDate" varchar,
    "NextDoseDue" varchar,
    "DoctorName" varchar,
    "IsSerious" integer
);

-- User_Medications (FentaRia.SQLiteDB.UserMedications)
CREATE TABLE "User_Medications" (
    "MedicationId" integer primary key autoincrement not null,
    "DoctorID" integer,
    "MPCID" integer,
    "UserId" integer,
    "MedicationType" varchar,
    "MedicationName" varchar,
    "MedicationQuantity" varchar,
    "MedicationTime" varchar,
    "IsSerious" integer
);

-- User_Notification (FentaRia.SQLiteDB.UserNotification)
CREATE TABLE "User_Notification" (
    "NotificationID" integer primary key autoincrement not null,
    "Title" varchar,
    "Description" varchar,
    "ReadUnreadStatus" varchar,
    "Time" integer,
    "DateTime" varchar,
    "NotificationType" integer,
    "UserId" integer,
    "LocationId" integer,
    "DoctorId" integer,
    "AppointmentId" integer,
    "IsSend" varchar,
    "IsCheck" integer
);

-- User_Port (FentaRia.SQLiteDB.UserPortRequest)
CREATE TABLE "User_Port" (
    "PortId" integer primary key autoincrement not null,
    "LocationId" integer,
    "UserId" integer
);

-- User_MedicalPractices (FentaRia.SQLiteDB.User_MedicalPractices)
CREATE TABLE "User_MedicalPractices" (
    "User_MedicalPracticeID" integer primary key autoincrement not null,
    "UserID" integer,
    "MPCID" integer,
    "IsDefaultPractice" integer,
    "IsUserRegistered" integer,
    "AddDateTime" bigint
);

-- User_Appointment_Appointment (FentaRia.SQLiteDB.User_NewPatients)
CREATE TABLE "User_Appointment_Appointment" (
    "UserAppId" integer primary key autoincrement not null,
    "UserId" integer,
    "IsNewPatient" varchar
);

-- User_Prescription (FentaRia.SQLiteDB.User_Prescriptions)
CREATE TABLE "User_Prescription" (
    "PrescriptionId" integer primary key autoincrement not null,
    "DoctorID" integer,
    "MPCID" integer,
    "UserId" integer,
    "MedicationName" varchar,
    "MedicationType" varchar,
    "Dosage" varchar,
    "DoctorName" varchar,
    "Quantity" integer,
    "Description" varchar,
    "Date" varchar
);

-- User_RegularDoctor (FentaRia.SQLiteDB.User_RegularDoctor)
CREATE TABLE "User_RegularDoctor" (
    "User_RegularDoctorID" integer primary key autoincrement not null,
    "UserID" integer,
    "DoctorID" integer,
    "MPCID" integer,
    "AddDateTime" bigint
);

-- User_SettingsAlertsAndMessages (FentaRia.SQLiteDB.User_SettingsAlertsAndMessages)
CREATE TABLE "User_SettingsAlertsAndMessages" (
    "SettingsId" integer primary key autoincrement not null,
    "MedicalCenterId" integer,
    "MedicalCenterName" varchar,
    "Appoinments" integer,
    "ClinicalReminders" integer,
    "ClinicalCommunication" integer,
    "HealthAwareness" integer
);
