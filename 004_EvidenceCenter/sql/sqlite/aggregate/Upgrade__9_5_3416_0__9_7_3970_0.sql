UPDATE DbVersion SET Major = 9, Minor = 7, Build = 3970;
